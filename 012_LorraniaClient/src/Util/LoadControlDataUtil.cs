/*
 * Fills WPF combo boxes from client-side cached lists and sets how their items are shown and
 * ordered. Each method loads one cached list through GenericUtil, displays a single property of
 * each item and adds an ascending sort on that same property. The Department, PayrollCycle, Shift
 * and EmploymentType boxes display and sort by Name. The HR boxes hold UserCodeItem entries and
 * use Code.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Cache;

namespace Lorrania.Client.Util
{
    public class LoadControlDataUtil
    {
        public static void DepartmentComboBox(ComboBox comboBox)
        {
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList,
                                                                    comboBox);
            // DisplayMemberPath is a property path on each bound item, so it must name a public
            // property of the item type, here Name on Department.
            comboBox.DisplayMemberPath = "Name";
            // Sorting is applied to the box's items view, so items appear ordered by Name whatever
            // order the cache returns them in. Each call appends one more SortDescription rather
            // than replacing earlier ones.
            comboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        public static void PayrollCycleComboBox(ComboBox comboBox)
        {
            GenericUtil<PayrollCycle>.LoadComboBoxCachedData(CachedData.PayrollCycleList, comboBox);
            comboBox.DisplayMemberPath = "Name";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        public static void ShiftComboBox(ComboBox comboBox)
        {
            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, comboBox);
            comboBox.DisplayMemberPath = "Name";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        public static void EmploymentTypeComboBox(ComboBox comboBox)
        {
            GenericUtil<EmploymentType>.LoadComboBoxCachedData(CachedData.EmploymentTypeList, comboBox);
            comboBox.DisplayMemberPath = "Name";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        public static void HRTitleComboBox(ComboBox comboBox)
        {
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRTitleList, comboBox);
            // UserCodeItem entries are shown and sorted by Code, so the HR methods below differ
            // only in which cached list they load.
            comboBox.DisplayMemberPath = "Code";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

        public static void HRJobPositionComboBox(ComboBox comboBox)
        {
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRJobPositionList, comboBox);
            comboBox.DisplayMemberPath = "Code";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

        public static void HRJobStatusComboBox(ComboBox comboBox)
        {
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRJobStatusList, comboBox);
            comboBox.DisplayMemberPath = "Code";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

        public static void HRWorkChangeReasonComboBox(ComboBox comboBox)
        {
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRWorkChangeReasonList, comboBox);
            comboBox.DisplayMemberPath = "Code";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

        public static void HRPayRateComboBox(ComboBox comboBox)
        {
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRPayRateList, comboBox);
            comboBox.DisplayMemberPath = "Code";
            comboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

    }
}
