/*
 * Carries the outcome of an ID validation back to callers. Every property has a public getter and
 * an internal setter, so only code in this assembly can fill it, and COM or other callers can only
 * read it through IIDValidationResult. Until it is filled, the strings are null, both flags are
 * false and Status is the zero ValidationStatus.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class IDValidationResult : IIDValidationResult
	{
		/// <summary>
		/// Starts at the enum's zero value, so a result that was never filled still reports that
		/// status.
		/// </summary>
		private Communication.ValidationStatus Status_h = 0;

		private bool IDValid_h = false;

		private string IDVCode_h = null;

		private string IDVCodeDescription_h = null;

		private string MatchingName_h = null;

		private string MatchingSurname_h = null;

		/// <summary>
		/// Held as text exactly as stored; nothing in this class parses or checks it as a date.
		/// </summary>
		private string DeceasedDate_h = null;

		private string ErrorMessage_h = null;

		private string ID_ID_h = null;

		private bool IDChanged_h = false;

		public Communication.ValidationStatus Status
		{
			get
			{
				return Status_h;
			}
			// The internal setters are the only way to change a result after it is created.
			internal set
			{
				Status_h = value;
			}
		}

		public bool IDValid
		{
			get
			{
				return IDValid_h;
			}
			internal set
			{
				IDValid_h = value;
			}
		}

		public string IDVCode
		{
			get
			{
				return IDVCode_h;
			}
			internal set
			{
				IDVCode_h = value;
			}
		}

		public string IDVCodeDescription
		{
			get
			{
				return IDVCodeDescription_h;
			}
			internal set
			{
				IDVCodeDescription_h = value;
			}
		}

		public string MatchingName
		{
			get
			{
				return MatchingName_h;
			}
			internal set
			{
				MatchingName_h = value;
			}
		}

		public string MatchingSurname
		{
			get
			{
				return MatchingSurname_h;
			}
			internal set
			{
				MatchingSurname_h = value;
			}
		}

		public string DeceasedDate
		{
			get
			{
				return DeceasedDate_h;
			}
			internal set
			{
				DeceasedDate_h = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return ErrorMessage_h;
			}
			internal set
			{
				ErrorMessage_h = value;
			}
		}

		public string ID_ID
		{
			get
			{
				return ID_ID_h;
			}
			internal set
			{
				ID_ID_h = value;
			}
		}

		public bool IDChanged
		{
			get
			{
				return IDChanged_h;
			}
			internal set
			{
				IDChanged_h = value;
			}
		}
	}
}
