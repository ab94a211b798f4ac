/*
 * Saves and restores the active query tab's workspace as a binary file: SerializeObject writes a
 * fresh Workspace built from the current tab, and DeSerializeObject reads one back through a
 * type-restricting binder, then puts its canvas and SQL into the tab selected at load time.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using VisualQueryBuilder.DesignerItems;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Managers
{
    public class WorkspaceManager
    {
        public void SerializeObject(string filename)
        {
            Workspace w = new Workspace();
            Stream saveFileStream = File.Create(filename);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            serializer.Serialize(saveFileStream, w);
            saveFileStream.Close();
        }

        public void DeSerializeObject(string filename)
        {
            // The index comes from the selected tab's header before the file is opened, so the
            // loaded workspace replaces that tab's canvas whichever tab it was saved from.
            Int16 i = Convert.ToInt16(((TextBlock)((Application.Current.MainWindow as MainWindow).tabControl.SelectedItem as Wpf.Controls.TabItem).Header).Text.Replace("Query Designer", "").Trim());

            Workspace w;
            using (Stream openFileStream = File.Open(filename, FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter deserializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // With this binder set, each type named in the file must resolve to one listed in
                // WrittenTypes, or deserialization stops with an exception.
                deserializer.Binder = new WorkspaceBinder();
                w = (Workspace)deserializer.Deserialize(openFileStream);
            }
            MainWindow._dc[i] = w.Designer;

            (Application.Current.MainWindow as MainWindow).queryText.Text = w.SQL;

        }

        /// <summary>
        /// Lets a workspace file bring back only the types that SerializeObject writes into it.
        /// </summary>
        private sealed class WorkspaceBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] WrittenTypes = { typeof(Workspace), typeof(DesignerCanvas), typeof(BuilderFieldRecord), typeof(ClauseType), typeof(OrderByEnumeration), typeof(string), typeof(double) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve, which the check below
                // turns into a SerializationException.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                Type element = type;
                // Array types are unwrapped to their element, so BuilderFieldRecord[] or
                // BuilderFieldRecord[][] passes, while a generic such as List<BuilderFieldRecord>
                // is rejected because its own type is not listed.
                while (element != null && element.IsArray)
                    element = element.GetElementType();
                if (element == null || Array.IndexOf(WrittenTypes, element) < 0)
                    throw new System.Runtime.Serialization.SerializationException("Not a workspace type: " + typeName);
                return type;
            }
        }
    }
}
