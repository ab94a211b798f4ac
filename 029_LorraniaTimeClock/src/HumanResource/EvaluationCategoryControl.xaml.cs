/*
 * A WPF control for editing one HREvaluationScore: once loaded, it binds the comment box and
 * integer box to the score's Comment and Score, and shows the category name, description and
 * MaxScore. Later edits mark the score changed and raise EvaluationScoreChangedEvent. A score
 * above MaxScore is reverted instead.
 */
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using System.Windows.Controls;
using System.Windows;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary> 
    /// Interaction logic for EvaluationCategoryControl.xaml
    /// </summary>
    public partial class EvaluationCategoryControl : LorraniaUserControl
    {
        /// <summary>
        /// Set before InitializeComponent; Initialize reads its HREvaluationCategory and MaxScore.
        /// </summary>
        public HREvaluationScore _EvaluationScore;

        /// <summary>
        /// Stays false until Initialize completes, so values pushed by the first binding do not
        /// count as edits.
        /// </summary>
        private bool IsInitialized;

        public event EvaluationScoreChanged EvaluationScoreChangedEvent;

        public delegate void EvaluationScoreChanged();

        public EvaluationCategoryControl(HREvaluationScore score)
        {
            _EvaluationScore = score;
            InitializeComponent();
        }

        private void evauationCategoryControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialize();
        }

        private void Initialize()
        {
            this.DataContext = _EvaluationScore;
            SetBinding();
            labelCategory.Content = _EvaluationScore.HREvaluationCategory.CategoryName;
            labelDescription.Text = _EvaluationScore.HREvaluationCategory.Description;
            textblockMax.Text = _EvaluationScore.MaxScore.ToString();
            IsInitialized = true;
        }

        private void SetBinding()
        {
            txtComment.SetBinding(TextBox.TextProperty, "Comment");
            integerMax.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Score");
        }

        private void ChangesMade()
        {
            // With no subscriber, IsChanged is not set either.
            if (EvaluationScoreChangedEvent != null && IsInitialized)
            {
                this._EvaluationScore.IsChanged = true;
                EvaluationScoreChangedEvent();
            }
        }

        private void integerMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsLoaded && e.NewValue != null)
            {
                // Assumes the box's value is a boxed int.
                int _value = (int)e.NewValue;
                // Example: MaxScore 5 and an entry of 7 resets Value to the previous value rather
                // than reporting a change.
                if (_value > _EvaluationScore.MaxScore)
                {
                    integerMax.Value = e.OldValue;
                }
                else
                    ChangesMade();
            }
        }

        private void txtComment_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.IsLoaded)
            {
                ChangesMade();
            }
        }
    }
}
