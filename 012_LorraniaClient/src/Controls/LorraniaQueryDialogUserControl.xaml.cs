/*
 * Base for query dialogs: Search runs a fixed sequence of virtual hooks (validate, correct, fetch,
 * display), and the reset button forwards to ResetData. Subclasses override the hooks they need;
 * every default is a no-op or a pass.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Controls
{
    public class LorraniaQueryDialogUserControl : LorraniaWindowUserControl
    {
        public LorraniaQueryDialogUserControl(): base(UIManager.UIManager.CurrentUserContext)
        {
        }

        protected void SearchButton_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Stops early if validation fails. Skips DisplayResult when SearchData returns null, which
        /// the default SearchData always does.
        /// </summary>
        protected virtual void Search()
        {
            if (ValidateSearchData())
            {
                CorrectSearchData();

                object resultData = SearchData();
                if (resultData != null)
                {
                    DisplayResult(resultData);
                }
            }
        }
        protected virtual bool ValidateSearchData()
        {
            return true;
        }
        protected virtual void CorrectSearchData()
        {
        }
        protected virtual object SearchData()
        {
            return null;

        }
        protected virtual void DisplayResult(object resultData)
        {
        }

        protected void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            ResetData();
        }
        /// <summary>
        /// Empty by default, so the reset button does nothing unless a subclass overrides this.
        /// </summary>
        protected virtual void ResetData()
        {
        }
    }
}
