using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using VisualQueryBuilder.DesignerItems;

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
            Int16 i = Convert.ToInt16(((TextBlock)((Application.Current.MainWindow as MainWindow).tabControl.SelectedItem as Wpf.Controls.TabItem).Header).Text.Replace("Query Designer", "").Trim());

            Workspace w;
            using (Stream openFileStream = File.Open(filename, FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter deserializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                w = (Workspace)deserializer.Deserialize(openFileStream);
            }
            MainWindow._dc[i] = w.Designer;

            (Application.Current.MainWindow as MainWindow).queryText.Text = w.SQL;

        }

    }
}
