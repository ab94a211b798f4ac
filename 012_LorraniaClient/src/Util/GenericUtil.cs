/*
 * Fills WPF ComboBox and ListView controls with business entities, and builds
 * ObservableCollections from LINQ to SQL EntitySets. Most loaders first clear ItemsSource on every
 * target control, then get a list from a manager, a delegate or a cached collection. When that
 * list is not null they assign it, usually sorted by OrderByText. The Party loaders filter a
 * shared cached collection by role and attach a new filtered copy through a Binding instead of
 * assigning it directly. The EntitySet helpers copy either all entities or only the new and
 * changed ones, and RefreshBoundListView rebinds a ListView after resetting a non-public EntitySet
 * field through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows;
using CysaVio;
using System.Data.Linq;
using System.ComponentModel;
using System.Reflection;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Static helpers whose constraint on BusinessEntityBase makes OrderByText, IsNew and IsChanged
    /// available on every item. The class holds no state, so each call works only on the controls
    /// and data passed in.
    /// </summary>
    public class GenericUtil<T> where T : BusinessEntityBase
    {
        /// <summary>
        /// These delegate shapes let callers pass any data-access method to the loaders, such as a
        /// manager query or a lambda. Each returns a List&lt;T&gt;, and a null result leaves the
        /// target controls cleared.
        /// </summary>
        public delegate List<T> FindAllFuncDelegate();
        public delegate List<T> FindByCodeFuncDelegate(string code);
        public delegate List<T> FindByIdFuncDelegate(int id);

        /// <summary>
        /// Queries the manager once and gives each combo box its own sorted copy. With zero combo
        /// boxes the query still runs but nothing is bound.
        /// </summary>
        public static void LoadComboBoxData(IBaseManager<T> manager, params ComboBox[] comboBoxes)
        {
            for (int i = 0; i < comboBoxes.Length; i++)
            {
                // Clearing comes before the query, so the combo boxes end up empty rather than
                // stale if the query throws or returns null.
                comboBoxes[i].ItemsSource = null;
            }
            List<T> list = manager.FindAll();
            if (list != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    // A separate copy is made for each combo box, so no two boxes share one
                    // collection instance.
                    ObservableCollection<T> collection = new ObservableCollection<T>(list);
                    // OrderBy yields a lazily sorted sequence rather than the
                    // ObservableCollection, so the control gets no change notifications from the
                    // copy. Items with OrderByText "B" and "A" appear as A, B.
                    comboBoxes[i].ItemsSource = collection.OrderBy(item => item.OrderByText);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the manager overload, but the list comes from the supplied
        /// delegate.
        /// </summary>
        public static void LoadComboBoxData(FindAllFuncDelegate findAllFunc, params ComboBox[] comboBoxes)
        {
            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            List<T> list = findAllFunc();
            if (list != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    ObservableCollection<T> collection = new ObservableCollection<T>(list);
                    comboBoxes[i].ItemsSource = collection.OrderBy(item => item.OrderByText);
                }
            }
        }

        /// <summary>
        /// Assigns the caller's cached collection directly and unsorted, so every combo box shares
        /// that instance and shows later additions or removals made to it. A null cache leaves the
        /// boxes cleared.
        /// </summary>
        public static void LoadComboBoxCachedData(ObservableCollection<T> cachedList, params ComboBox[] comboBoxes)
        {
            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (cachedList != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    comboBoxes[i].ItemsSource = cachedList;
                }
            }
        }

        /// <summary>
        /// Keeps only parties whose Buyer is true, ordered by Name, and binds one new collection to
        /// every combo box.
        /// </summary>
        public static void LoadBuyerComboBoxCachedData(ObservableCollection<Party> partyCollection, params ComboBox[] comboBoxes)
        {
            // ToList runs the filter now, so later changes to partyCollection do not reach the
            // bound copy.
            List<Party> list = partyCollection
                .Where(party1 => party1.Buyer == true)
                .OrderBy(party1 => party1.Name)
                .ToList();
            var col = new ObservableCollection<Party>(list);

            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    // A Binding with a Source and no Path binds ItemsSource to the collection
                    // object itself, so all boxes share this one filtered copy.
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Works like the buyer loader but keeps parties whose Supplier is true.
        /// </summary>
        public static void LoadVendorComboBoxCachedData(ObservableCollection<Party> partyCollection, params ComboBox[] comboBoxes)
        {
            List<Party> list = partyCollection
                .Where(party1 => party1.Supplier == true)
                .OrderBy(party1 => party1.Name)
                .ToList();
            var col = new ObservableCollection<Party>(list);

            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Works like the buyer loader but keeps parties whose Customer is true.
        /// </summary>
        public static void LoadCustomerComboBoxCachedData(ObservableCollection<Party> partyCollection, params ComboBox[] comboBoxes)
        {
            List<Party> list = partyCollection
                .Where(party1 => party1.Customer == true)
                .OrderBy(party1 => party1.Name)
                .ToList();
            var col = new ObservableCollection<Party>(list);

            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Works like the buyer loader but keeps parties whose Salesperson is true.
        /// </summary>
        public static void LoadSalespersonComboBoxCachedData(ObservableCollection<Party> partyCollection, params ComboBox[] comboBoxes)
        {
            List<Party> list = partyCollection
                .Where(party1 => party1.Salesperson == true)
                .OrderBy(party1 => party1.Name)
                .ToList();
            var col = new ObservableCollection<Party>(list);

            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Keeps parties whose Supplier is true, ordered by Name, and binds them in the same way as
        /// the other role loaders.
        /// </summary>
        public static void LoadSupplierComboBoxCachedData(ObservableCollection<Party> partyCollection, params ComboBox[] comboBoxes)
        {
            List<Party> list = partyCollection
                .Where(party1 => party1.Supplier == true)
                .OrderBy(party1 => party1.Name)
                .ToList();
            var col = new ObservableCollection<Party>(list);

            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Keeps parties that are suppliers or customers, and a party with both flags appears once.
        /// No sort is applied, so the order follows partyCollection.
        /// </summary>
        public static void LoadPartyComboBoxCachedData(ObservableCollection<Party> partyCollection, params ComboBox[] comboBoxes)
        {
            List<Party> list = partyCollection
                .Where(party1 => party1.Supplier == true || party1.Customer == true)
                .ToList();
            var col = new ObservableCollection<Party>(list);

            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Fetches entities for the given id through the delegate and binds each combo box to its
        /// own sorted copy.
        /// </summary>
        public static void LoadComboBoxDataById(FindByIdFuncDelegate findByIdFunc, int id, params ComboBox[] comboBoxes)
        {
            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            List<T> list = findByIdFunc(id);
            if (list != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    ObservableCollection<T> col = new ObservableCollection<T>(list);
                    comboBoxes[i].ItemsSource = col.OrderBy(item => item.OrderByText);
                }
            }
        }

        /// <summary>
        /// Single-box variant keyed by a code string, which is passed to the delegate unchanged.
        /// </summary>
        public static void LoadComboBoxDataByCode(FindByCodeFuncDelegate findByCodeFunc, string code, ComboBox comboBox)
        {
            comboBox.ItemsSource = null;
            List<T> list = findByCodeFunc(code);
            if (list != null)
            {
                ObservableCollection<T> col = new ObservableCollection<T>(list);
                comboBox.ItemsSource = col.OrderBy(item => item.OrderByText);
            }
        }

        /// <summary>
        /// Gets the division manager from ManagerFactory on each call and binds every combo box to
        /// the divisions for userID. Here the query runs before the boxes are cleared, so a failing
        /// query leaves their old items in place.
        /// </summary>
        public static void aLoadDivisionsByUserIDComboBox(int userID, params ComboBox[] comboBoxes)
        {
            IDivisionManager divisionManager = ManagerFactory.GetInstance().GetManager<IDivisionManager>();
            ObservableCollection<Division> col = new ObservableCollection<Division>(divisionManager.FindByUserId(userID));
            for (int i = 0; i < comboBoxes.Length; i++)
            {
                comboBoxes[i].ItemsSource = null;
            }
            if (col != null)
            {
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    Binding binding = new Binding();
                    binding.Source = col;
                    comboBoxes[i].SetBinding(ComboBox.ItemsSourceProperty, binding);
                }
            }
        }

        /// <summary>
        /// Copies the cached collection and shows it sorted by OrderByText. Unlike
        /// LoadComboBoxCachedData, later changes to the cache therefore do not reach the list view.
        /// </summary>
        public static void LoadListViewCachedData(ObservableCollection<T> cachedList, ListView listView)
        {
            listView.ItemsSource = null;
            if (cachedList != null)
            {
                ObservableCollection<T> col = new ObservableCollection<T>(cachedList);
                listView.ItemsSource = col.OrderBy(item => item.OrderByText);
            }
        }

        /// <summary>
        /// Mirrors the manager-based combo box loader, giving each list view its own sorted copy.
        /// </summary>
        public static void LoadListViewData(IBaseManager<T> manager, params ListView[] listViews)
        {
            for (int i = 0; i < listViews.Length; i++)
            {
                listViews[i].ItemsSource = null;
            }
            List<T> list = manager.FindAll();
            if (list != null)
            {
                for (int i = 0; i < listViews.Length; i++)
                {
                    ObservableCollection<T> col = new ObservableCollection<T>(list);
                    listViews[i].ItemsSource = col.OrderBy(item => item.OrderByText);
                }
            }  
        }

        public static void LoadListViewData(FindAllFuncDelegate findAllFunc, params ListView[] listViews)
        {
            for (int i = 0; i < listViews.Length; i++)
            {
                listViews[i].ItemsSource = null;
            }
            List<T> list = findAllFunc();
            if (list != null)
            {
                for (int i = 0; i < listViews.Length; i++)
                {
                    ObservableCollection<T> col = new ObservableCollection<T>(list);
                    listViews[i].ItemsSource = col.OrderBy(item => item.OrderByText);
                }
            }
        }

        /// <summary>
        /// The sort flag chooses between a view sorted by OrderByText and the copy in the order the
        /// delegate returned it. Only the unsorted branch hands the control an
        /// ObservableCollection, which raises change notifications.
        /// </summary>
        public static void LoadListViewDataById(FindByIdFuncDelegate findByIdFunc, int id, bool sort, params ListView[] listViews)
        {
            for (int i = 0; i < listViews.Length; i++)
            {
                listViews[i].ItemsSource = null;
            }
            List<T> list = findByIdFunc(id);
            if (list != null)
            {
                for (int i = 0; i < listViews.Length; i++)
                {
                    ObservableCollection<T> col = new ObservableCollection<T>(list);
                    if (sort)
                    {
                        listViews[i].ItemsSource = col.OrderBy(item => item.OrderByText);
                    }
                    else
                    {
                        listViews[i].ItemsSource = col;
                    }
                }
            }
        }

        #region Create ObsCollection from changed ones of the EntitySet
        /// <summary>
        /// Collects entities that are new or changed, in enumeration order. A set holding one new,
        /// one edited and one untouched entity gives two items, and an empty set gives an empty
        /// collection rather than null.
        /// </summary>
        public static ObservableCollection<T> ObsCollectionFromChangedEntitySet(EntitySet<T> entitySet)
        {
            ObservableCollection<T> col = new ObservableCollection<T>();

            System.Collections.IEnumerator enumerator = entitySet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // The non-generic enumerator yields object, which is why the cast to T is needed.
                T item = (T)enumerator.Current;

                if (item.IsNew || item.IsChanged)
                    col.Add(item);
            }

            return col;
        }
        #endregion
        #region Create obsCollection from EntitySet
        /// <summary>
        /// Method to Create an ObservableCollection based on the given EntitySet
        /// </summary>
        public static ObservableCollection<T> ObsCollectionFromEntitySet(EntitySet<T> entitySet)
        {
            // Copies every entity whatever its state, and only reads the EntitySet.
            ObservableCollection<T> col = new ObservableCollection<T>();

            System.Collections.IEnumerator enumerator = entitySet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                T item = (T)enumerator.Current;
                col.Add(item);
            }

            return col;
        }
        #endregion
        #region Refresh grid view
        /// <summary>
        /// Sets the EntitySet's non-public cachedList field to the list from IListSource.GetList,
        /// then gives the list view a new binding list and refreshes it. This relies on that field
        /// existing: if reflection finds none, field is null and SetValue throws.
        /// </summary>
        public static void RefreshBoundListView(EntitySet<T> entitySet, ListView listView)
        {
            FieldInfo field = entitySet.GetType().GetField("cachedList", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
            field.SetValue(entitySet, ((IListSource)entitySet).GetList());

            // GetNewBindingList builds a new binding list, so the list view receives a new source
            // object rather than the previous one.
            listView.ItemsSource = entitySet.GetNewBindingList();
            // Refresh re-applies any sorting or filtering on the default view WPF keeps for the
            // new source, and Items.Refresh regenerates the displayed rows.
            ICollectionView icv = System.Windows.Data.CollectionViewSource.GetDefaultView(listView.ItemsSource);
            icv.Refresh();
            listView.Items.Refresh();
        }
        #endregion
    }
}
