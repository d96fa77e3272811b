using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace SecureRENVOFENSystemTool
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class renvofen_info
	{
		private string platform_descField;

		private string mac_addressField;

		private string model_numberField;

		private string serial_numberField;

		private string hardware_revisionField;

		private string manufacture_dateField;

		private string board_idField;

		private string processor_idField;

		private renvofen_infoAos[] aosField;

		private renvofen_infoApp[] appField;

		private renvofen_infoBoot[] bootField;

		private renvofen_infoA1006[] a1006Field;

		private string versionField;

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string platform_desc
		{
			get
			{
				return platform_descField;
			}
			set
			{
				platform_descField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string mac_address
		{
			get
			{
				return mac_addressField;
			}
			set
			{
				mac_addressField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string model_number
		{
			get
			{
				return model_numberField;
			}
			set
			{
				model_numberField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string serial_number
		{
			get
			{
				return serial_numberField;
			}
			set
			{
				serial_numberField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string hardware_revision
		{
			get
			{
				return hardware_revisionField;
			}
			set
			{
				hardware_revisionField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string manufacture_date
		{
			get
			{
				return manufacture_dateField;
			}
			set
			{
				manufacture_dateField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string board_id
		{
			get
			{
				return board_idField;
			}
			set
			{
				board_idField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string processor_id
		{
			get
			{
				return processor_idField;
			}
			set
			{
				processor_idField = value;
			}
		}

		[XmlElement("aos", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public renvofen_infoAos[] aos
		{
			get
			{
				return aosField;
			}
			set
			{
				aosField = value;
			}
		}

		[XmlElement("app", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public renvofen_infoApp[] app
		{
			get
			{
				return appField;
			}
			set
			{
				appField = value;
			}
		}

		[XmlElement("boot", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public renvofen_infoBoot[] boot
		{
			get
			{
				return bootField;
			}
			set
			{
				bootField = value;
			}
		}

		[XmlElement("a1006", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public renvofen_infoA1006[] a1006
		{
			get
			{
				return a1006Field;
			}
			set
			{
				a1006Field = value;
			}
		}

		[XmlAttribute]
		public string version
		{
			get
			{
				return versionField;
			}
			set
			{
				versionField = value;
			}
		}
	}
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class renvofen_infoAos
	{
		private string cookieField;

		private string hwField;

		private string nameField;

		private string versionField;

		private string descriptionField;

		private string dateField;

		private string timeField;

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string cookie
		{
			get
			{
				return cookieField;
			}
			set
			{
				cookieField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string hw
		{
			get
			{
				return hwField;
			}
			set
			{
				hwField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string version
		{
			get
			{
				return versionField;
			}
			set
			{
				versionField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string description
		{
			get
			{
				return descriptionField;
			}
			set
			{
				descriptionField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string date
		{
			get
			{
				return dateField;
			}
			set
			{
				dateField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string time
		{
			get
			{
				return timeField;
			}
			set
			{
				timeField = value;
			}
		}
	}
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class renvofen_infoApp
	{
		private string cookieField;

		private string hwField;

		private string nameField;

		private string versionField;

		private string descriptionField;

		private string dateField;

		private string timeField;

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string cookie
		{
			get
			{
				return cookieField;
			}
			set
			{
				cookieField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string hw
		{
			get
			{
				return hwField;
			}
			set
			{
				hwField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string version
		{
			get
			{
				return versionField;
			}
			set
			{
				versionField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string description
		{
			get
			{
				return descriptionField;
			}
			set
			{
				descriptionField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string date
		{
			get
			{
				return dateField;
			}
			set
			{
				dateField = value;
			}
		}

		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string time
		{
			get
			{
				return timeField;
			}
			set
			{
				timeField = value;
			}
		}
	}
}
