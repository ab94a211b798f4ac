/*
 * Captures the active query tab's designer canvas and SQL text as one serializable object; the
 * parameterless constructor reads both from the main window, and GetObjectData plus the matching
 * constructor carry them through binary serialization.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using VisualQueryBuilder.DesignerItems;
using System.Runtime.Serialization;


namespace VisualQueryBuilder.Managers
{
    [Serializable]
    public class Workspace : ISerializable
    {
        public DesignerCanvas Designer { get; set; }
        public string SQL { get; set; }


        public Workspace()
        {
            // A header such as "Query Designer 3" becomes "3" after the replace and trim, giving
            // index 3 into MainWindow._dc; any non-numeric remainder makes Convert.ToInt16 throw.
            int i = Convert.ToInt16(((TextBlock)((Wpf.Controls.TabItem)(Application.Current.MainWindow as MainWindow).tabControl.SelectedItem).Header).Text.Replace("Query Designer", "").Trim());

            // the canvas object from MainWindow
            Designer = MainWindow._dc[i];

            // the SQL text from MainWindow
            SQL = (Application.Current.MainWindow as MainWindow).queryText.Text;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the ones read back in the deserialization constructor
            // below.
            info.AddValue("Designer", this.Designer);
            info.AddValue("SQL", this.SQL);
        }


        public Workspace(SerializationInfo info, StreamingContext context)
        {
            this.Designer = (DesignerCanvas)info.GetValue("Designer", typeof(DesignerCanvas));     
            this.SQL = info.GetString("SQL");
        }
    }
}
