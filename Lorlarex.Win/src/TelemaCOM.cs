using System;
using System.Runtime.InteropServices;
using Lorlarex.Win;
using System.Data.SqlClient;
using Lorlarex.Data;
using Lorlarex.Win.Forms.MessageBox;

namespace Lorlarex.Win
{
	#region iStyr COM interface data
	/// <summary>
	/// Provides access to Telema iStyr COM interface
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class TelemaCOM : IDisposable
	{
		#region Fields
		public Telema form = null;

		public void Dispose()
		{
			// Only the log window is released here; the Telema data object stays alive with its
			// connection.
			if (form != null)
			{
				form.Dispose();
				form = null;
			}
		}
		/// <summary>
		/// Object thatr provides Telema interface functionality
		/// </summary>
		Lorlarex.Data.Telema tlm = new Lorlarex.Data.Telema();
		/// <summary>
		/// Keeps last error code
		/// </summary>
		private Int32 errorCode = -1;
		#endregion
		/// <summary>
		/// Construction procedure
		/// </summary>
		public TelemaCOM()
		{
		}

		[ComVisible(true)]
		public string What(int sk)
		{
			// Gives back the number as text with no other processing.
			return $"{Convert.ToString(sk)}";
		}

		/// <summary>
		/// To keep and return last error code
		/// </summary>
		[ComVisible(true)]
		public Int32 ErrorCode
		{
			get { return errorCode; }
			set { errorCode = value; }
		}

		#region iStyrCOM functions

		/// <summary>
		/// Initiates Telema voucher handling connection
		/// started only once, when iStyr is activated
		/// </summary>
		/// <param name="endpoint">Service endpoint</param>
		/// <param name="apiKey">API key</param>
		/// <param name="channelId">Channel identifier</param>
		[ComVisible(true)]
		public bool Init(string endpoint, string apiKey, string channelId)
		{
			try
			{
				// Exceptions are logged and reported as false, so COM callers never receive an
				// exception from this method.
				return tlm.Init(endpoint, apiKey, channelId);
			}
			catch (Exception ex)
			{
				var defaultError = new CustomError($"Failed @Init() - Initializes Telema connection. Error msg:{ex.Message}");
				defaultError.writeLogEntry();
				return false;
			}
		}

		/// <summary>
		/// Legacy for setup old mode for SOAP service for newer connection with REST API.
		/// </summary>
		[ComVisible(true)]
		public bool InitLegacy(string certFile, string certpass, string endpoint, string soapUsername, string soapPassword)
		{
			try
			{
				// The five-argument overload of Init selects the older SOAP mode that uses a
				// certificate; whatever it returns is passed back unchanged.
				if (tlm.Init(certFile, certpass, endpoint, soapUsername, soapPassword))
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				CustomError defaultError = new CustomError($"Failed @Init() - Initializes Telema connection. Error msg:{ex.Message}");
				defaultError.writeLogEntry();
				return false;
			}
		}

		/// <summary>
		/// Initiates documents list downloading process from Telema
		/// Started once iStyrCom is activated and also triggered by receiving new import message from manager
		/// in UC_WizardStep_1_Main
		/// </summary>
		/// <returns> -1 error 0 - no new document received, 1- new documents received</returns>
		[ComVisible(true)]
		public Int32 getDocsToImport(string path)
		{
			// Without an established connection nothing is called and -1 is returned at once, with
			// no log entry.
			if (tlm.connectionEstablished)
			{
				try
				{
					var x = tlm.GetOrders(path);
					if (x == Lorlarex.Data.Telema.GetOrdersResult.NewDocs)
					{
						// When more documents are still waiting, the user is told to import again,
						// and 1 is returned as for a normal receipt.
						LorlarexMessageBox.Show("Telema sistēma ir vēl dokumenti. Pēc importa mēģiniet vēlreiz.");
						return 1;
					}
					{
						// Any result other than NewDocs is passed to the caller as its numeric
						// enum value, so the documented 0 and 1 depend on how GetOrdersResult is
						// numbered.
						return Convert.ToInt32(x);
					}
				}
				catch (Exception ex)
				{
					CustomError defaultError = new CustomError("Failed @getDocsToImport(). Error msg:" + ex.Message);
					defaultError.writeLogEntry();
					return -1;
				}
			}
			else
			{
				return -1;
			}
		}



		/// <summary>
		/// Marks idProvider document as received in Telema
		/// </summary>
		/// <param name="docID">iDoklPv.Ref_ID maps her to Telema IDProvider</param>
		[ComVisible(true)]
		public bool markDocumentReceived(string docID, string selfGLN, string selfName, string selfRegNr, string selfVatNr)
		{
			if (tlm.connectionEstablished)
			{
				try
				{
					return tlm.markReceived(docID, selfGLN, selfName, selfRegNr, selfVatNr);
				}
				catch (Exception ex)
				{
					var defaultError = new CustomError($"Failed @markDocumentReceived(). Error msg:{ex.Message}");
					defaultError.writeLogEntry();
					return false;
				}
			}
			else
			{
				return false;
			}
		}


		[ComVisible(true)]
		public bool markMultipleDocumentReceived(string[] docID, string selfGLN, string selfName, string selfRegNr, string selfVatNr)
		{
			if (tlm.connectionEstablished)
			{
				try
				{
					// The array overload of markReceived is used, and the whole batch gives back
					// one bool; an exception affects the entire batch.
					return tlm.markReceived(docID, selfGLN, selfName, selfRegNr, selfVatNr);
				}
				catch (Exception ex)
				{
					var defaultError = new CustomError($"Failed @markMultipleDocumentReceived(). Error msg:{ex.Message}");
					defaultError.writeLogEntry();
					return false;
				}
			}
			else
			{
				return false;
			}
		}



		/// <summary>
		/// Send outgoing document into Telema for further processing
		/// reveives .sv3up file as parameter - sv3 with update flag set
		/// </summary>
		[ComVisible(true)]
		public object sendDocument(string path, string selfGLN, string selfName, string selfRegNr, string selfVatNr)
		{
			// Every failure path returns this one-element array holding "fail", so a COM caller
			// can check for it in place of the array the service returns.
			string[] result = new string[] { "fail" };
			if (tlm.connectionEstablished)
			{
				try
				{
					return tlm.SendDocument(path, selfGLN, selfName, selfRegNr, selfVatNr);
				}
				catch (Exception ex)
				{
					var defaultError = new CustomError($"Failed @sendDocument(). Error msg:{ex.Message}");
					defaultError.writeLogEntry();
					return result;
				}
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Writes Telema session summary to log
		/// </summary>
		[ComVisible(true)]
		public void logSessionEnd()
		{
			// The session summary is written only for an established connection; when there is
			// none, nothing is logged at all.
			if (tlm.connectionEstablished)
			{
				try
				{
					tlm.writeSessionLog();
				}
				catch (Exception ex)
				{
					var defaultError = new CustomError($"Failed @logSessionEnd(). Error msg:{ex.Message}");
					defaultError.writeLogEntry();
				}
			}
		}

		/// <summary>
		/// Show Telema connection error data
		/// </summary>
		[ComVisible(true)]
		public void openLogForm()
		{
			try
			{
				// The earlier log window is disposed before a new one is made, so no more than one
				// window is held at a time.
				if (form!=null)
				{
					(form as IDisposable)?.Dispose();
					form = null;
				}
				form = new Telema();
				form.Show(); 
			}
			catch (Exception ex)
			{
				var defaultError = new CustomError($"Failed @openLogForm(). Error msg:{ex.Message}");
				defaultError.writeLogEntry();
			}
		}

		#endregion





	}
	#endregion
}
