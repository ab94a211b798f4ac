/*
 * A one-button control whose drop-down button, declared in the markup, sends its Click to a
 * handler that asks UIManager to open the query builder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.Client.UIManager;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for QueryBuilderButton.xaml
    /// </summary>
    public partial class QueryBuilderButton
    {

        public QueryBuilderButton()
        {
            InitializeComponent();
        }

        private void QueryBuilderButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.ShowLorraniaQueryBuilder();
        }



    }
}
