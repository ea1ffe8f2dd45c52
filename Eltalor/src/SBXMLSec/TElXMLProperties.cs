using System;

using SBXML;
using SBUtils;
using SBConstants;
using SBXMLDefs;
using SBXMLTables;
using SBXMLCore;

namespace SBXMLSec
{
	/// <summary>
	/// A collection of Signature Property objects.
	/// </summary>
	/// <remarks>
	/// Use this collection to hold the properties for a certain signature processor.
	/// <para>
	/// For more information, see <link TElXMLProperty, Properties for XML Signature>.
	/// </para>
	/// Child nodes: <c>ds:SignatureProperty</c> <br/>
	/// Specification: <c>http://www.w3.org/TR/xmldsig-core/#sec-SignatureProperties</c> <br/>
	/// See also: <link TElXMLProperty, Properties for XML Signature>, <link TElXMLDSigProcessor, XML Digital Signature Processing and Validation>.
	/// </remarks>
	internal class TElXMLProperties : TElXMLCustomElement
	{
		protected string FNamePrefix;
		protected string FNamespaceURI;
		protected string FPrefix;
		protected string FID;

		/// <summary>
		/// Holds TElXMLProperty instances, and the collection owns them. ClearProperties and Delete
		/// free each one.
		/// </summary>
		protected System.Collections.ArrayList FProperies;

		/// <summary>
		/// Every item is freed before the list is emptied. Clearing the list alone would leave the
		/// properties undisposed.
		/// </summary>
		protected void ClearProperties()
		{
			int I = FProperies.Count - 1;
			for (int t = 0; t <= I; t++)
			{
				((TElXMLProperty)(FProperies[t])).Free();
				FProperies[t] = null;
			}
			FProperies.Clear();
		}

		protected int GetCount()
		{
			return FProperies.Count;
		}

		protected TElXMLProperty GetPropery(int Index)
		{
			if (Index >= 0 && Index < Count)
				return (TElXMLProperty)(FProperies[Index]);
			else 
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
		}
		
		
		/// <summary>
		/// Creates the collection instance.
		/// </summary>
		public TElXMLProperties() : base()
		{
			FProperies = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Destoys the collection instance.
		/// </summary>
		public override void Destroy()
		{
			ClearProperties();
			object TempObject = FProperies;
			SBUtils.__Global.FreeAndNil(ref TempObject);
			FProperies = (System.Collections.ArrayList)TempObject;
			SBUtils.__Global.ReleaseString(ref FID);
			SBUtils.__Global.ReleaseString(ref FNamePrefix);
			SBUtils.__Global.ReleaseString(ref FNamespaceURI);
			SBUtils.__Global.ReleaseString(ref FPrefix);
			base.Destroy();
		}

		/// <summary>
		/// Checks whether the collection is empty.
		/// </summary>
		/// <returns>True if the list is empty (checks properties list too).</returns>
		public bool IsEmpty()
		{
			// The collection counts as empty only when it has no Id and no items. An Id with zero
			// properties is not empty.
			return (((FID != null) ? FID.Length : 0) == 0) && (FProperies.Count == 0);
		}


		/// <summary>
		/// Loads the collection instance from specified XML element.
		/// </summary>
		/// <param name="Element">The XML element to load from.</param>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			// Clear runs before validation, so a failed load still discards the previous items and
			// the Id.
			Clear();
			if (Element == null)
				throw new EElXMLError(725003, "No XML element available.");
			// The expected names are built from FNamePrefix. For example, if FNamePrefix is
			// "Signature", the element must be SignatureProperties and its children
			// SignatureProperty. The namespace-or-prefix rule has the same && before || precedence
			// as the key info loaders.
			if ((Element.LocalName != FNamePrefix + "Properties") ||
				(Element.NamespaceURI != FNamespaceURI) && (Element.Prefix != FPrefix))
				throw new EElXMLError(725009, "Invalid XML element.");
			FXMLElement = Element;
			FID = Element["Id"];
			TElXMLDOMNode child = Element.FirstChild;
			while (child != null)
			{
				// Node type 1 is an element. Text nodes (3) and comments (8) are skipped. Any
				// other node, or an element in this namespace that is not a Property, aborts the
				// load, leaving the items read so far in the list.
				if ((child.NodeType == 1) && ((child.NamespaceURI == FNamespaceURI) ||
					(child.Prefix == FPrefix)))
				{
					if (child.LocalName == FNamePrefix + "Property")
					{
						TElXMLDOMElement propertyElement = child as TElXMLDOMElement;
						TElXMLProperty property = new TElXMLProperty();
						property.ID = propertyElement["Id"];
						property.Target = propertyElement["Target"];
						// The property references the loaded DOM element without owning it, so
						// freeing the property leaves the document intact.
						property.PropertyNode = propertyElement;
						Add(property);
					}
					else
						throw new EElXMLError(725009, "Invalid XML element.");
				}
				else if ((child.NodeType != 3) && (child.NodeType != 8))
					throw new EElXMLError(725008, "Invalid XML node.");
				child = child.NextSibling;				
			}
		}

		/// <summary>
		/// Creates and returns XML element writen according to the collection.
		/// </summary>
		/// <param name="Document">The document to use for writing.</param> 
		/// <param name="Formatter">The XML formatter to use for writing.</param> 
		/// <returns>The created XML element.</returns>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			
			TElXMLDOMElement result = Document.CreateElementNS(FNamespaceURI, FNamePrefix + "Properties");
			FXMLElement = result;
			if (((FID!= null) ? FID.Length : 0) > 0)
				result["Id"] = FID;
			int I = FProperies.Count - 1;
			for (int t = 0; t <= I; t++)
			{
				TElXMLDOMElement propertyElement = Document.CreateElementNS(FNamespaceURI, FNamePrefix +
					"Property");
				if (((((TElXMLProperty)(FProperies[t])).ID!= null) ? ((TElXMLProperty)(FProperies[t])).
					ID.Length : 0) > 0)
					propertyElement["Id"] = ((TElXMLProperty)(FProperies[t])).ID;
				// Target is written on every property, even when it is empty. Id is written only
				// when it is non-empty.
				propertyElement["Target"] = ((TElXMLProperty)(FProperies[t])).Target;
				if (((TElXMLProperty)(FProperies[t])).PropertyNode!= null)
				{
					// The children of the source node are deep-cloned into Document. The stored
					// node itself is never moved, so it can belong to another document.
					TElXMLDOMNode child = ((TElXMLProperty)(FProperies[t])).PropertyNode.FirstChild;
					while (child != null)
					{
						propertyElement.AppendChild(child.CloneNode(true, Document));
						child = child.NextSibling;
					}
				}
				if (Formatter != null)
					Formatter.AppendElement(result, propertyElement);
				else
					result.AppendChild(propertyElement);
			}
			return result;
		}

		/// <summary>
		/// Adds a property to the collection.
		/// </summary>
		/// <param name="AProperty">The property to add.</param>
		/// <returns>The index the item was added at.</returns>
		public int Add(TElXMLProperty AProperty)
		{
			// A null property is ignored and -1 is returned instead of an index.
			int result;
			if (AProperty != null)
				result = FProperies.Add(AProperty);
			else
				result = -1;
			return result;
		}

		/// <summary>
		/// Inserts a property into the collection at specified index.
		/// </summary>
		/// <param name="Index">The index at which the property is to be inserted.</param>
		/// <param name="AProperty">The property to insert.</param>
		public void Insert(int Index, TElXMLProperty AProperty)
		{
			// A null property is ignored. Index is passed straight to ArrayList.Insert, which
			// accepts values from 0 to Count inclusive.
			if (AProperty!= null)
				FProperies.Insert(Index, AProperty);
		}

		/// <summary>
		/// Deletes the property with the specified index.
		/// </summary>
		/// <param name="Index">The index of the object to delete.</param>
		public void Delete(int Index)
		{
			if (Index >=0 && Index < Count)
			{
				((TElXMLProperty)(FProperies[Index])).Free();
				FProperies.RemoveAt(Index);
			}
			else 
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public override void Clear()
		{
			ClearProperties();
			FID = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// Gets(sets) the collection ID.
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
		/// Represents the number of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return GetCount();
			}

		}

		/// <summary>
		/// Represents the collection objects.
		/// </summary>
		/// <param name="Index">The index of the object to retrieve.</param>
		/// <returns>The requested item.</returns> 
		[System.Runtime.CompilerServices.IndexerName("Properties")]
		public TElXMLProperty this[int Index] 
		{
			get
			{
				return GetPropery(Index);
			}

		}

		/// <summary>
		/// An explicit accessor method that does the same thing as the indexer named Properties.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TElXMLProperty get_PropertiesDefault(int Index)
		{
			return GetPropery(Index);
		}

	}
}
