/*
 * Saves and loads a schedule as XML under a C1Schedule root element that carries the assembly
 * version. Categories, labels and resources come from the schedule control, statuses, contacts and
 * appointments from the storage. Each section is written only when it has items. WriteHeader opens
 * the root and writes every section except appointments, Save then adds appointments, and
 * WriteFooter closes the root. Load reads the sections back in that order, appointments last,
 * adding to the existing collections.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Reflection;

namespace C1.C1Schedule
{
    class XmlScheduleStorage : C1BaseStorage
    {
        public XmlScheduleStorage(C1ScheduleStorage storage) : base(storage)
		{
		}

        protected override void Save(Stream stream)
        {
            // The writer is flushed but not closed, so the caller's stream stays open.
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);

            WriteHeader(xmlWriter);

            if (Appointments.Count > 0)
            {
                xmlWriter.WriteStartElement("Appointments");
                foreach (Appointment apt in Appointments)
                {
                    apt.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }

            WriteFooter(xmlWriter);
        }

        protected override void Load(Stream stream)
        {
            // A null XmlResolver stops the reader from resolving external resources while loading.
            using (XmlReader xmlReader = new XmlTextReader(stream) { XmlResolver = null })
            {
                XmlDocument doc = new XmlDocument();
                // ReadNode reads the first node of the document and its whole subtree. Save writes
                // no XML declaration, so for files it writes that node is the root element.
                XmlNode docNode = doc.ReadNode(xmlReader);

                if (docNode == null || docNode.Name != "C1Schedule")
                {
                    throw new ApplicationException(Licensing.WPF.Localization.C1Localizer.GetString("Exceptions", "XmlImportError", "Cannot find C1Schedule node.", ScheduleControl.Info.CultureInfo));
                }

                // Items are appended to the current collections without clearing them first.
                XmlNodeList nodeList = docNode.SelectNodes("Categories/Category");

                foreach (XmlNode node in nodeList)
                {
                    Category category = new Category();
                    category.FromXml(node);
                    ScheduleControl.Categories.Add(category);
                }

                nodeList = docNode.SelectNodes("Labels/Label");

                foreach (XmlNode node in nodeList)
                {
                    Label label = new Label();
                    label.FromXml(node);
                    ScheduleControl.Labels.Add(label);
                }

                nodeList = docNode.SelectNodes("Resources/Resource");

                foreach (XmlNode node in nodeList)
                {
                    Resource resource = new Resource();
                    resource.FromXml(node);
                    ScheduleControl.Resources.Add(resource);
                }

                nodeList = docNode.SelectNodes("Statuses/Status");

                foreach (XmlNode node in nodeList)
                {
                    Status status = new Status();
                    status.FromXml(node);
                    Statuses.Add(status);
                }

                nodeList = docNode.SelectNodes("Contacts/Contact");

                foreach (XmlNode node in nodeList)
                {
                    Contact contact = new Contact();
                    contact.FromXml(node);
                    Contacts.Add(contact);
                }

                nodeList = docNode.SelectNodes("Appointments/Appointment");

                foreach (XmlNode node in nodeList)
                {
                    Appointment apt = new Appointment();
                    // The parent collection is set before FromXml, so the appointment already
                    // belongs to the storage's collection while its content is read.
                    apt.ParentCollection = ScheduleControl.AppointmentStorage.Appointments;
                    apt.FromXml(node);
                    Appointments.Add(apt);
                }
            }
        }

        /// <summary>
        /// Leaves the root element open, so Save must write the appointments and then call
        /// WriteFooter.
        /// </summary>
        private void WriteHeader(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("C1Schedule");
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            xmlWriter.WriteAttributeString("version", name.Version.ToString());

            if (ScheduleControl.Categories.Count > 0)
            {
                xmlWriter.WriteStartElement("Categories");
                foreach (Category category in ScheduleControl.Categories)
                {
                    category.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }

            if (ScheduleControl.Labels.Count > 0)
            {
                xmlWriter.WriteStartElement("Labels");
                foreach (Label label in ScheduleControl.Labels)
                {
                    label.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }

            if (ScheduleControl.Resources.Count > 0)
            {
                xmlWriter.WriteStartElement("Resources");
                foreach (Resource resource in ScheduleControl.Resources)
                {
                    resource.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }

            if (Statuses.Count > 0)
            {
                xmlWriter.WriteStartElement("Statuses");
                foreach (Status status in Statuses)
                {
                    status.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }

            if (Contacts.Count > 0)
            {
                xmlWriter.WriteStartElement("Contacts");
                foreach (Contact contact in Contacts)
                {
                    contact.ToXml(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Closes the root element opened by WriteHeader and flushes the writer.
        /// </summary>
        private static void WriteFooter(XmlWriter xmlWriter)
        {
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
        }

    }
}
