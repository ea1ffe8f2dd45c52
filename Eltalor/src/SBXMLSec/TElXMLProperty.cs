using SBXML;
using SBUtils;
using SBConstants;
using SBXMLDefs;
using SBXMLTables;
using SBXMLCore;

namespace SBXMLSec
{
	/// <summary>
	/// An object that represents a single Signature Property.
	/// </summary>
	/// <remarks>
	/// A Signature Property is a property that has an enclosure containing property and
	/// a Target attribute that identifies the object to which the property applies by
	/// containing the URI of the Signature (e.g. URI = "#signature-id") or a same
	/// document ref to a Manifest (e.g. URI = "#manifest1").
	/// This class contains the <c>Id</c>, <c>Target</c>,
	/// and <c>PropertyNode</c> properties. <br/>
	/// Specification: <c>http://www.w3.org/TR/xmldsig-core/#sec-SignatureProperties</c>
	/// See also: <link TElXMLProperties, XML Signature Properties>, <link TElXMLDSigProcessor, XML Digital Signature Processing and Validation>
	/// </remarks>
	internal class TElXMLProperty : TSBDisposableBase
	{
		/// <summary>
		/// A required ID attribute allows for this Property element itself to be referenced from another location.
		/// </summary>
		protected string FID;

		/// <summary>
		/// Identifies the object to which the property applies.
		/// </summary>
		protected string FTarget;
		/// <summary>
		/// The node that holds the property content. It is freed on Destroy only when
		/// FOwnPropertyNode is true; otherwise only the reference is dropped.
		/// </summary>
		protected TElXMLDOMElement FPropertyNode;
		protected bool FOwnPropertyNode;


		/// <summary>
		/// Creates a Property instance.
		/// </summary>
		public TElXMLProperty() : base()
		{
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FTarget = SBXMLDefs.__Global.EmptyXMLString;
			FPropertyNode = null;
			FOwnPropertyNode = false;
		}
		/// <summary>
		/// A node that is not owned belongs to its DOM document and must not be freed here. Nodes
		/// attached by TElXMLProperties.LoadFromXML fall into this case because the flag stays
		/// false.
		/// </summary>
		public override void Destroy()
		{
			if (FOwnPropertyNode)
			{
				object TempObject = FPropertyNode;
				SBUtils.__Global.FreeAndNil(ref TempObject);
				FPropertyNode = (TElXMLDOMElement)TempObject;
			}
			else
				FPropertyNode = null;
			SBUtils.__Global.ReleaseString(ref FID);
			SBUtils.__Global.ReleaseString(ref FTarget);
			base.Destroy();
		}

		/// <summary>
		/// Specifies an ID attribute that is required for the Property element
		/// so that it can be referenced.
		/// </summary>
		public string ID
		{
			set
			{				
				FID = value;
			}
			get
			{
				return FID;
			}

		}

		/// <summary>
		/// Identifies the object to which the property applies.
		/// </summary>
		public string Target
		{
			set
			{				
				FTarget = value;
			}
			get
			{
				return FTarget;
			}

		}

		/// <summary>
		/// Gets the property xml node.
		/// </summary>
		public TElXMLDOMElement PropertyNode
		{
			set
			{				
				FPropertyNode = value;
			}
			get
			{
				return FPropertyNode;
			}

		}

		/// <summary>
		/// Gets or sets whether the property owns its node.
		/// </summary>
		public bool OwnPropertyNode
		{
			set
			{				
				FOwnPropertyNode = value;
			}
			get
			{
				return FOwnPropertyNode;
			}
		}

	}
}
