/*
 * Turns a notification into an XML element named after its Kind, with optional Name and Message
 * attributes.
 */
using System.Xml.Linq;

namespace NorleFen.Hook
{
	class Notification
	{
		private string kind;
		private string name;
		private string message;

		public string Kind { get => kind; set => kind = value; }
		public string Name { get => name; set => name = value; }
		public string Message { get => message; set => message = value; }

		public XElement ToXml()
		{
			// With no Kind there is no element name, so this returns null and the caller gets
			// nothing to add.
			if (string.IsNullOrEmpty(this.Kind))
				return null;
			XElement xnotification = new XElement(this.Kind);
			if (!string.IsNullOrEmpty(Name))
				xnotification.Add(new XAttribute("Name", Name));
			if (!string.IsNullOrEmpty(Message))
				xnotification.Add(new XAttribute("Message", Message));
			return xnotification;
		}
	}
}
