/*
 * A property grid control: the caller first gives it one or more source objects (or just a source
 * type), then adds rows by property path, and each row builds an editing control and binds it to
 * that path on every source at once. Each row joins one binding per source in a MultiBinding whose
 * MultiValueConverter shows a value only when all sources agree and writes one edited value back
 * to all of them. SourceType must be set, directly or through Source or AddSource, before any
 * AddProp call. A change of source type drops all rows, and any change to the source list rebinds
 * every row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace Atom
{
    public partial class PropEditor : UserControl
    {
        /// <summary>
        /// Filtered view over mData that the list displays, so rows whose IsShowing is false stay
        /// in mData but are not shown.
        /// </summary>
        ListCollectionView mListColView;
        /// <summary>
        /// Type every row's property path is resolved against; it stays set when the sources are
        /// cleared.
        /// </summary>
        Type mSourceType;
        /// <summary>
        /// All objects currently edited together; rows bind to each entry, and index 0 is what
        /// Source returns.
        /// </summary>
        readonly ObservableCollection<object> mSources = new ObservableCollection<object>();
        /// <summary>
        /// One PropertyData per added property, in the order added; the show/hide menu lists all of
        /// them, hidden ones included.
        /// </summary>
        readonly ObservableCollection<PropertyData> mData = new ObservableCollection<PropertyData>();
        bool miAllowPropShowState = false;

        public PropEditor()
        {
            InitializeComponent();
            mListColView = new ListCollectionView( mData );
            // A ListCollectionView does not re-run its filter when IsShowing changes on an item,
            // so ListFilter must call Refresh for the change to show.
            mListColView.Filter = obj => { return ( obj as PropertyData ).IsShowing; };
            mList.ItemsSource = mListColView;
            // Any add, remove or clear of sources rebuilds every row's bindings before
            // SourcesChanged fires, so adding three sources one by one rebinds every row three
            // times.
            mSources.CollectionChanged += ( a, b ) =>
            {
                foreach( PropertyData data in mData )
                {
                    data.UpdateBinding();
                }
                if( SourcesChanged != null ) SourcesChanged( this, new EventArgs() );
            };
            // Setting DataContext to the control itself lets its own markup bind to these members.
            DataContext = this;
            mMenu.MouseLeftButtonDown += new MouseButtonEventHandler( MenuClicked );
        }

        /// <summary>
        /// Refreshes the filtered view so rows whose IsShowing flag changed are shown or hidden.
        /// </summary>
        void ListFilter( object sender, RoutedEventArgs args )
        {
            mListColView.Refresh();
        }

        #region Public members

        public event EventHandler SourcesChanged;

        /// <summary>
        /// Reads as the first source, or null when there are none; writing it replaces all sources
        /// with this single object.
        /// </summary>
        public object Source
        {
            get
            {
                if( mSources.Count > 0 ) return mSources[ 0 ];
                else return null;
            }
            set
            {
                // Rows are kept when the new object has the same type as before, or when no type
                // was set yet, and are dropped only on a type change.
                if( mSourceType != null )
                {
                    if( mSourceType != value.GetType() ) mData.Clear();
                }
                mSources.Clear();
                mSources.Add( value );
                mSourceType = value.GetType();
            }
        }
        /// <summary>
        /// Returns a fresh enumerator on each read, which the rows walk to read, write and bind
        /// every source.
        /// </summary>
        public IEnumerator<object> Sources
        {
            get { return mSources.GetEnumerator(); }
        }
        /// <summary>
        /// Sources of a different type are not mixed: an object of a new type drops all rows and
        /// all earlier sources before it is added.
        /// </summary>
        public void AddSource( object source )
        {
            if( mSourceType != source.GetType() )
            {
                mData.Clear();
                mSources.Clear();
                mSourceType = source.GetType();
            }
            mSources.Add( source );
        }
        public bool RemoveSource( object source )
        {
            return mSources.Remove( source );
        }
        public int SourceCount
        {
            get { return mSources.Count; }
        }
        /// <summary>
        /// Only the objects are removed; SourceType and the rows stay, so rows show unbound
        /// controls until a source is added again.
        /// </summary>
        public void ClearSources()
        {
            mSources.Clear();
        }

        public Type SourceType
        {
            get { return mSourceType; }
            // Setting the same type again does nothing; a different type drops all rows and
            // sources, since their paths were resolved against the old type.
            set
            {
                if( mSourceType != value )
                {
                    mData.Clear();
                    mSources.Clear();
                    mSourceType = value;
                }
            }
        }

        /// <summary>
        /// Adds a row that uses one of the built-in controls; converter may be null, a
        /// TypeConverter, an IValueConverter or an IMultiValueConverter, and rules are attached to
        /// the row's binding.
        /// </summary>
        public PropertyData AddProp( string strPropPath, string strDisplay, Templates template, object converter, params ValidationRule[] rules )
        {
            PropertyData data = new PropertyData( this, strPropPath, strDisplay, template, converter, rules );
            mData.Add( data );
            return data;
        }

        /// <summary>
        /// Adds a row whose control comes from the caller's DataTemplate, with the joined value
        /// handed to the template root as its DataContext.
        /// </summary>
        public PropertyData AddProp( string strPropPath, string strDisplay, DataTemplate template )
        {
            PropertyData data = new PropertyData( this, strPropPath, strDisplay, template );
            mData.Add( data );
            return data;
        }

        /// <summary>
        /// Adds a row shown as a ComboBox whose items, templates and display path come from
        /// comboData.
        /// </summary>
        public PropertyData AddProp( string strPropPath, string strDisplay, PropertyData.ComboData comboData )
        {
            PropertyData data = new PropertyData( this, strPropPath, strDisplay, comboData );
            mData.Add( data );
            return data;
        }

        public void ClearProps()
        {
            mData.Clear();
        }

        /// <summary>
        /// Linear search by exact path; returns the first matching row, or null when no row has
        /// that path.
        /// </summary>
        public PropertyData this[ string strPropPath ]
        {
            get
            {
                foreach( PropertyData data in mData )
                    if( data.PropertyPath == strPropPath )
                        return data;
                return null;
            }
        }

        public double NameColWidth
        {
            get { return C1.Width; }
            set { C1.Width = value; }
        }

        public double ValueColWidth
        {
            get { return C2.Width; }
            set { C2.Width = value; }
        }

        /// <summary>
        /// Shows or hides the menu element whose click opens the checklist for showing and hiding
        /// rows.
        /// </summary>
        public bool AllowPropShowState
        {
            get { return miAllowPropShowState; }
            set
            {
                miAllowPropShowState = value;
                if( miAllowPropShowState ) mMenu.Visibility = Visibility.Visible;
                else mMenu.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// IndexOf works on the filtered view, so a row that is hidden gives -1 and SelectedIndex
        /// is set to -1.
        /// </summary>
        public void SetSelected( PropertyData data )
        {
            mList.SelectedIndex = mListColView.IndexOf( data );
        }

        /// <summary>
        /// propertyPath must match a row added earlier, since the indexer returns null for an
        /// unknown path.
        /// </summary>
        public void Enable( string propertyPath, bool iEnable )
        {
            this[ propertyPath ].IsEnabled = iEnable;
        }

        public bool IsPropEnabled( string propertyPath )
        {
            return this[ propertyPath ].IsEnabled;
        }

        #endregion

        /// <summary>
        /// Builds a new context menu on each click, listing every row through the "MenuCheckBox"
        /// template so IsShowing can be switched per row.
        /// </summary>
        void MenuClicked( object sender, MouseButtonEventArgs e )
        {
            ContextMenu popup = new ContextMenu();
            popup.ItemsSource = mData;
            popup.ItemTemplate = Resources[ "MenuCheckBox" ] as DataTemplate;
            popup.IsOpen = true;
        }

        /// <summary>
        /// One row of the editor: it resolves a property path on the editor's source type, owns the
        /// control that edits it, and rebuilds that control's binding whenever the sources or the
        /// converter change.
        /// </summary>
        public class PropertyData : ContentControl
        {
            public enum MultiSourceBehaviours { DoNotShow, ShowDisabled, Show }

            #region Protected Members

            /// <summary>
            /// Path as given, such as "Name" or "Address.City"; bindings use it in full.
            /// </summary>
            readonly string mStrPropPath;
            readonly PropEditor mPropEditor;
            /// <summary>
            /// PropertyInfo of the last segment of the path, found by GetPropInfo.
            /// </summary>
            readonly PropertyInfo mPropInfo;

            /// <summary>
            /// When set, the row's control comes from this template and mStandardTemplate is not
            /// used.
            /// </summary>
            DataTemplate mDataTemplate;
            /// <summary>
            /// Converter used by the row's MultiBinding; it joins the values from all sources and
            /// converts them for the control.
            /// </summary>
            IMultiValueConverter mConverter;
            ValidationRule[] mValidationRules;

            Templates mStandardTemplate;
            /// <summary>
            /// Extra data for the chosen template; only the Combo template reads it, as ComboData.
            /// </summary>
            object mCustomData;
            /// <summary>
            /// Control currently shown as this row's Content; UpdateUI replaces it and
            /// UpdateBinding binds it.
            /// </summary>
            FrameworkElement mUI;

            /// <summary>
            /// Settings for a Combo row: the items to choose from, optional item template, template
            /// selector and display member path.
            /// </summary>
            public class ComboData
            {
                private IEnumerable mChoiceItems;
                private DataTemplate mTemplate;
                private DataTemplateSelector mTemplateSelector;
                private string mstrDisplayMemberPath;
                private bool miBasedOnIndex;

                public ComboData( IEnumerable choiceItems, DataTemplate template, DataTemplateSelector templateSelector, string strDisplayMemberPath )
                {
                    mChoiceItems = choiceItems;
                    mTemplate = template;
                    mTemplateSelector = templateSelector;
                    mstrDisplayMemberPath = strDisplayMemberPath;
                }

                public IEnumerable Options { get { return mChoiceItems; } }

                public DataTemplate Template { get { return mTemplate; } }

                public DataTemplateSelector TemplateSelector { get { return mTemplateSelector; } }

                /// <summary>
                /// When true, the row binds ComboBox.SelectedIndex instead of SelectedItem, so the
                /// property holds the position of the chosen item.
                /// </summary>
                public bool IsBasedOnIndex
                {
                    get { return miBasedOnIndex; }
                    set { miBasedOnIndex = value; }
                }
                public string DisplayMemberPath
                {
                    get { return mstrDisplayMemberPath; }
                    set { mstrDisplayMemberPath = value; }
                }
            }

            #endregion

            #region Constructor

            /// <summary>
            /// Custom template rows turn off the converter's active conversion, so the template
            /// receives the property value as it is, or null when sources differ.
            /// </summary>
            public PropertyData( PropEditor propEditor, string strPropPath, string strDisplay, DataTemplate template )
            {
                mPropEditor = propEditor;
                DisplayName = strDisplay;
                mStrPropPath = strPropPath;
                if( mPropEditor.SourceType == null )
                    throw new Exception( "Properties can be added only after atleast one source object is set, or the source type is set" );
                mPropInfo = GetPropInfo( strPropPath, mPropEditor.SourceType );
                InIt( propEditor, strPropPath );
                mDataTemplate = template;
                mConverter = new MultiValueConverter( TypeDescriptor.GetConverter( PropertyType ) ) { IsActiveConversion = false };
                UpdateUI();
                UpdateBinding();
            }

            public PropertyData( PropEditor propEditor, string strPropPath, string strDisplay, Templates template, object converter, ValidationRule[] rules )
            {
                mPropEditor = propEditor;
                DisplayName = strDisplay;
                mStrPropPath = strPropPath;
                if( mPropEditor.SourceType == null )
                    throw new Exception( "Properties can be added only after atleast one source object is set, or the source type is set" );
                mPropInfo = GetPropInfo( strPropPath, mPropEditor.SourceType );
                // An empty rules array is treated like null, so no rules are added to the binding.
                if( rules != null && rules.Length > 0 ) mValidationRules = rules;
                InIt( propEditor, strPropPath );

                // IMultiValueConverter is tested first, then TypeConverter and IValueConverter,
                // which are wrapped in a MultiValueConverter; null means SetTemplate picks the
                // property type's TypeConverter.
                if( converter == null )
                    SetTemplate( template, null );
                else if( converter is IMultiValueConverter )
                    SetTemplate( template, converter as IMultiValueConverter );
                else if( converter is System.ComponentModel.TypeConverter )
                    SetTemplate( template, new MultiValueConverter( converter as TypeConverter ) );
                else if( converter is IValueConverter )
                    SetTemplate( template, new MultiValueConverter( converter as IValueConverter ) );
            }

            public PropertyData( PropEditor propEditor, string strPropPath, string strDisplay, ComboData data )
            {
                mPropEditor = propEditor;
                DisplayName = strDisplay;
                mStrPropPath = strPropPath;
                if( mPropEditor.SourceType == null )
                    throw new Exception( "Properties can be added only after atleast one source object is set, or the source type is set" );
                mPropInfo = GetPropInfo( strPropPath, mPropEditor.SourceType );
                InIt( propEditor, strPropPath );

                // The ComboData must be stored before SetTemplate, because LoadUI and SetBinding
                // read it for the Combo template.
                mCustomData = data;
                SetTemplate( Templates.Combo, null );
            }

            /// <summary>
            /// Called after mPropInfo is resolved: throws when any path segment was not found or
            /// the property has no getter.
            /// </summary>
            void InIt( PropEditor propEditor, string strPropPath )
            {
                if( mPropInfo == null )
                    throw new Exception( "A property by name " + strPropPath + " does not exist for object of type " + mPropEditor.SourceType.Name );
                if( !mPropInfo.CanRead )
                    throw new Exception( "Cannot read the property " + strPropPath + "." );
            }

            #endregion

            #region Public Members

            public string DisplayName
            {
                get { return GetValue( DisplayNameProperty ) as string; }
                set { SetValue( DisplayNameProperty, value ); }
            }
            public static readonly DependencyProperty DisplayNameProperty =
                DependencyProperty.Register(
                    "DisplayName",
                    typeof( string ),
                    typeof( PropertyData ),
                    new FrameworkPropertyMetadata(
                        "Untitled",
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

            /// <summary>
            /// Reads return the shared value only when every source holds an equal value (compared
            /// with object.Equals), otherwise null; with no sources the result is also null.
            /// </summary>
            public object Value
            {
                get
                {
                    if( mPropInfo.CanRead && mPropEditor.SourceCount > 0 )
                    {
                        object obj = mPropInfo.GetValue( mPropEditor.Source, null );
                        IEnumerator<object> iter = mPropEditor.Sources;
                        // Skips the first source, whose value was already read through Source.
                        iter.MoveNext();
                        while( iter.MoveNext() )
                        {
                            if( !object.Equals( mPropInfo.GetValue( iter.Current, null ), obj ) )
                            {
                                return null;
                            }
                        }
                        return obj;
                    }
                    else return null;
                }
                // Writes the same value to every source; a property without a setter is left
                // unchanged and nothing is thrown.
                set
                {
                    if( mPropInfo.CanWrite )
                    {
                        IEnumerator<object> iter = mPropEditor.Sources;
                        while( iter.MoveNext() )
                            mPropInfo.SetValue( iter.Current, value, null );
                    }
                }
            }

            /// <summary>
            /// Rebuilds the row's control; the value binding is not set here, so UpdateBinding must
            /// follow.
            /// </summary>
            internal void UpdateUI()
            {
                if( mDataTemplate != null )
                {
                    // LoadContent builds a fresh element tree each call, so every call gives a new
                    // control instance.
                    mUI = mDataTemplate.LoadContent() as FrameworkElement;
                    if( mUI == null )
                        throw new Exception( "Only those DataTemplates whose root nodes are FrameworkElement are allowed" );
                }
                else
                {
                    mUI = LoadUI( mStandardTemplate );
                    // Built-in controls get this row as DataContext; their value comes from the
                    // binding that SetBinding places on the control's value property.
                    mUI.DataContext = this;
                }
                Content = mUI;
            }

            /// <summary>
            /// Clears and rebuilds the row's binding from the current sources; with no sources the
            /// control is left unbound and enabled.
            /// </summary>
            internal void UpdateBinding()
            {
                MultiBinding mtlBinding = null;
                if( mPropEditor.SourceCount > 0 )
                {
                    mtlBinding = new MultiBinding();
                    // TwoWay only when the property can be written, so edits to a read-only
                    // property never reach the sources.
                    mtlBinding.Mode = mPropInfo.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay;
                    mtlBinding.Converter = mConverter;
                    if( mValidationRules != null )
                    {
                        foreach( ValidationRule rule in mValidationRules ) mtlBinding.ValidationRules.Add( rule );
                    }

                    IEnumerator<object> iter = mPropEditor.Sources;
                    Binding binding;
                    // One Binding per source on the full path, in source order, so the converter
                    // gets the values in the same order as Sources.
                    while( iter.MoveNext() )
                    {
                        binding = new Binding( mStrPropPath );
                        binding.Source = iter.Current;
                        binding.Mode = mPropInfo.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay;
                        mtlBinding.Bindings.Add( binding );
                    }
                }
                if( mDataTemplate != null )
                {
                    // A custom template gets the joined value through its root's DataContext, not
                    // through a fixed property.
                    if( mtlBinding == null )
                        BindingOperations.ClearBinding( mUI, FrameworkElement.DataContextProperty );
                    else
                        mUI.SetBinding( FrameworkElement.DataContextProperty, mtlBinding );
                }
                else
                    SetBinding( mStandardTemplate, mUI, mtlBinding );
                
                // With two or more sources, DoNotShow collapses the control and ShowDisabled keeps
                // it visible but disabled, while Show leaves its state as it was; with one source
                // or none, the control is made visible and enabled again.
                if( mPropEditor.SourceCount > 1 )
                {
                    if( MultiSourceBehaviour == MultiSourceBehaviours.DoNotShow )
                        mUI.Visibility = Visibility.Collapsed;
                    else if( MultiSourceBehaviour == MultiSourceBehaviours.ShowDisabled )
                        mUI.IsEnabled = false;
                }
                else
                {
                    mUI.Visibility = Visibility.Visible;
                    mUI.IsEnabled = true;
                }
            }

            /// <summary>
            /// Creates the bare control for a built-in template; every focusable control selects
            /// this row in the editor list when it gets keyboard focus.
            /// </summary>
            FrameworkElement LoadUI( Templates template )
            {
                switch( template )
                {
                    case Templates.EditableText:
                        TextBox txtBox = new TextBox();
                        txtBox.Style = mPropEditor.Resources[ "NoBorderStyle" ] as Style;
                        txtBox.GotKeyboardFocus += ( a, b ) => { Editor.SetSelected(this); };
                        return txtBox;

                    case Templates.StaticText:
                        return new TextBlock()
                        {
                            Style = mPropEditor.Resources[ "BaseStyle" ] as Style,
                            Margin = new Thickness(0, 2, 15, 2)
                        };

                    case Templates.Combo:
                        ComboBox combrx = new ComboBox();
                        combrx.Style = mPropEditor.Resources[ "NoBorderStyle" ] as Style;
                        combrx.Margin = new Thickness(0, 0, 15, 0);
                        ComboData comboData = mCustomData as ComboData;
                        combrx.ItemsSource = comboData.Options;
                        // Turned off so selecting an item does not move the current item of a
                        // collection view that other controls may share.
                        combrx.IsSynchronizedWithCurrentItem = false;
                        if( comboData.Template != null ) combrx.ItemTemplate = comboData.Template;
                        if( comboData.TemplateSelector != null ) combrx.ItemTemplateSelector = comboData.TemplateSelector;
                        if( comboData.DisplayMemberPath != null ) combrx.DisplayMemberPath = comboData.DisplayMemberPath;
                        combrx.GotKeyboardFocus += ( a, b ) => { Editor.SetSelected( this ); };
                        return combrx;

                    case Templates.ComboTrueFalse:
                        combrx = new ComboBox();
                        combrx.Style = mPropEditor.Resources[ "NoBorderStyle" ] as Style;
                        combrx.Margin = new Thickness( 0, 0, 15, 0 );
                        // The items are boxed bool values, which SelectedItem passes to the
                        // property through a converter with active conversion off.
                        combrx.Items.Add( false );
                        combrx.Items.Add( true );
                        combrx.GotKeyboardFocus += ( a, b ) => { Editor.SetSelected( this ); };
                        return combrx;

                    case Templates.CheckBoxTrueFalse:
                        CheckBox chkbx = new CheckBox();
                        chkbx.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        chkbx.Margin = new Thickness(5, 0, 0, 0);
                        chkbx.GotKeyboardFocus += ( a, b ) => { Editor.SetSelected( this ); };
                        return chkbx;

                    case Templates.None:
                        return new ContentControl()
                        {
                            Margin = new Thickness(0, 2, 15, 2)
                        };

                    // Reached only for a Templates value outside the declared members.
                    default:
                        throw new Exception( "Cannot choose a suitable template" );
                }
            }

            /// <summary>
            /// Binds the value property that suits each built-in control: Text, SelectedIndex or
            /// SelectedItem, IsChecked, or Content. The old binding is always cleared first, so a
            /// null bind leaves the control unbound.
            /// </summary>
            void SetBinding( Templates template, FrameworkElement ctl, MultiBinding bind )
            {
                TextBox tb;
                TextBlock tblk;
                ComboBox combrx;
                switch( template )
                {
                    case Templates.EditableText:
                        tb = ctl as TextBox;
                        BindingOperations.ClearBinding( tb, TextBox.TextProperty );
                        if( bind != null ) tb.SetBinding( TextBox.TextProperty, bind );
                        break;

                    case Templates.StaticText:
                        tblk = ctl as TextBlock;
                        BindingOperations.ClearBinding( tblk, TextBlock.TextProperty );
                        if( bind != null ) tblk.SetBinding( TextBlock.TextProperty, bind );
                        break;

                    case Templates.Combo:
                        combrx = ctl as ComboBox;
                        ComboData data = mCustomData as ComboData;
                        if( data.IsBasedOnIndex )
                        {
                            BindingOperations.ClearBinding( combrx, ComboBox.SelectedIndexProperty );
                            if( bind != null ) combrx.SetBinding( ComboBox.SelectedIndexProperty, bind );
                        }
                        else
                        {
                            BindingOperations.ClearBinding( combrx, ComboBox.SelectedItemProperty );
                            if( bind != null ) combrx.SetBinding( ComboBox.SelectedItemProperty, bind );
                        }
                        break;

                    case Templates.ComboTrueFalse:
                        combrx = ctl as ComboBox;
                        BindingOperations.ClearBinding(combrx, ComboBox.SelectedItemProperty);
                        if (bind != null) combrx.SetBinding(ComboBox.SelectedItemProperty, bind);
                        break;

                    case Templates.CheckBoxTrueFalse:
                        CheckBox chkbx = ctl as CheckBox;
                        BindingOperations.ClearBinding(chkbx, CheckBox.IsCheckedProperty);
                        if (bind != null) chkbx.SetBinding(CheckBox.IsCheckedProperty, bind);
                        break;

                    case Templates.None:
                        ContentControl contrx = ctl as ContentControl;
                        BindingOperations.ClearBinding( ctl, ContentControl.ContentProperty );
                        if( bind != null ) contrx.SetBinding( ContentControl.ContentProperty, bind );
                        break;
                }
            }

            /// <summary>
            /// Switches the row to a built-in template: drops any custom template and control,
            /// picks the converter, then rebuilds the control and its binding, in that order.
            /// </summary>
            void SetTemplate( Templates template, IMultiValueConverter converter )
            {
                mUI = null;
                mDataTemplate = null;
                mStandardTemplate = template;
                if( converter != null )
                    mConverter = converter;
                else
                {
                    // Uses the TypeConverter that TypeDescriptor gives for the property type, such
                    // as Int32Converter for an int property.
                    TypeConverter typeConverter = TypeDescriptor.GetConverter( PropertyType );
                    if( typeConverter == null )
                        throw new Exception( "Must provide a TypeConverter for this property" );
                    mConverter = new MultiValueConverter( typeConverter );
                    // Combo rows bind SelectedItem or SelectedIndex to typed values, so conversion
                    // is turned off and values pass through unchanged.
                    if( template == Templates.Combo || template == Templates.ComboTrueFalse )
                        (mConverter as MultiValueConverter).IsActiveConversion = false;
                }

                UpdateUI();
                UpdateBinding();
            }

            #endregion

            #region Internal Members

            /// <summary>
            /// Walks the dotted path one property at a time: for "Address.City" it finds Address on
            /// sourceType, then City on Address's type. It returns the last PropertyInfo, or null
            /// as soon as a segment is not found.
            /// </summary>
            PropertyInfo GetPropInfo( string strPropPath, Type sourceType )
            {
                string[] pathArray = strPropPath.Split( '.' );
                Type currentType = sourceType;
                PropertyInfo pi = null;
                foreach( string str in pathArray )
                {
                    pi = currentType.GetProperty( str );
                    if( pi == null ) break;
                    currentType = pi.PropertyType;
                }
                return pi;
            }

            public string PropertyPath { get { return mStrPropPath; } }

            public Type PropertyType { get { return mPropInfo.PropertyType; } }

            public DataTemplate CustomTemplate { get { return mDataTemplate; } }

            public Templates StandardTemplate { get { return mStandardTemplate; } }

            /// <summary>
            /// Null when the converter is not a MultiValueConverter; setting it wraps the new
            /// TypeConverter in a fresh MultiValueConverter with active conversion on, which drops
            /// any ValueConverter, and rebinds.
            /// </summary>
            public TypeConverter TypeConverter
            {
                get
                {
                    if( mConverter is MultiValueConverter )
                        return ( mConverter as MultiValueConverter ).TypeConverter;
                    return null;
                }
                set
                {
                    mConverter = new MultiValueConverter( value );
                    UpdateBinding();
                }
            }
            /// <summary>
            /// Setting it replaces the whole converter with a new wrapper around this
            /// IValueConverter, with active conversion on, and rebinds the row.
            /// </summary>
            public IValueConverter ValueConverter
            {
                get
                {
                    if( mConverter is MultiValueConverter )
                        return ( mConverter as MultiValueConverter ).ValueConverter;
                    return null;
                }
                set
                {
                    mConverter = new MultiValueConverter( value );
                    UpdateBinding();
                }
            }
            public IMultiValueConverter Converter
            {
                get { return mConverter; }
                set
                {
                    mConverter = value;
                    UpdateBinding();
                }
            }

            /// <summary>
            /// Read by the editor's list filter and switched from the show/hide menu; the list only
            /// reflects a change after ListFilter refreshes it.
            /// </summary>
            public bool IsShowing
            {
                get { return ( bool )GetValue( IsShowingProperty ); }
                set { SetValue( IsShowingProperty, value ); }
            }

            public static readonly DependencyProperty IsShowingProperty =
                DependencyProperty.Register(
                    "IsShowing",
                    typeof( bool ),
                    typeof( PropertyData ),
                    new FrameworkPropertyMetadata(
                        true,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

            /// <summary>
            /// Used only in UpdateBinding, so a new value takes effect at the next rebind, such as
            /// a change of sources.
            /// </summary>
            public MultiSourceBehaviours MultiSourceBehaviour
            {
                get { return ( MultiSourceBehaviours )GetValue( MultiSourceBehaviourProperty ); }
                set { SetValue( MultiSourceBehaviourProperty, value ); }
            }

            public static readonly DependencyProperty MultiSourceBehaviourProperty =
                DependencyProperty.Register(
                    "MultiSourceBehaviour",
                    typeof( MultiSourceBehaviours ),
                    typeof( PropertyData ),
                    new FrameworkPropertyMetadata(
                        MultiSourceBehaviours.ShowDisabled,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

            public PropEditor Editor { get { return mPropEditor; } }

            public FrameworkElement UI { get { return mUI; } }

            #endregion
        }

        /// <summary>
        /// Built-in control kinds a row can use; LoadUI and SetBinding handle each of them.
        /// </summary>
        public enum Templates { EditableText, StaticText, Combo, ComboTrueFalse, CheckBoxTrueFalse, None }

        /// <summary>
        /// Joins the values of one property from several sources into one display value and sends
        /// an edit back to all of them, converting with either a TypeConverter or an
        /// IValueConverter.
        /// </summary>
        public class MultiValueConverter : IMultiValueConverter
        {
            TypeConverter mConverter = null;
            IValueConverter mVConverter = null;
            /// <summary>
            /// When false, Convert and ConvertBack pass values through without any conversion.
            /// </summary>
            bool miActiveConversion = true;

            public MultiValueConverter( TypeConverter converter )
            {
                mConverter = converter;
            }

            public MultiValueConverter( IValueConverter converter )
            {
                mVConverter = converter;
            }

            public TypeConverter TypeConverter { get { return mConverter; } }

            public IValueConverter ValueConverter { get { return mVConverter; } }

            public bool IsActiveConversion
            {
                get { return miActiveConversion; }
                set { miActiveConversion = value; }
            }

            #region IMultiValueConverter Members

            /// <summary>
            /// Any null or any disagreeing value among several sources gives null, so [3, 3] gives
            /// 3 but [3, 4] and [null, null] give null; a single value is not checked.
            /// </summary>
            public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
            {
                object obj = values[ 0 ];
                for( int i = 1; i < values.Length; i++ )
                {
                    if( obj == null || values[ i ] == null || !obj.Equals( values[ i ] ) )
                        return null;
                }
                if( !miActiveConversion ) return obj;
                // With no IValueConverter set, the TypeConverter is used: an int 5 bound to a
                // string target goes through CanConvertTo(string) and ConvertTo to give "5".
                if( mVConverter == null )
                {
                    try
                    {
                        if( mConverter.CanConvertTo( targetType ) )
                            return mConverter.ConvertTo( obj, targetType );

                        if( targetType == typeof( object ) || obj == null || targetType == obj.GetType() )
                            return obj;
                    }
                    catch( Exception ) { }
                    // Reached when the TypeConverter cannot produce the target type and the value
                    // is not already of it, or when conversion threw.
                    return obj.ToString();
                }
                else
                {
                    try
                    {
                        // Values already of the target type, or targets of type object, skip the
                        // IValueConverter.
                        if( targetType == typeof( object ) || obj == null || targetType == obj.GetType() )
                            return obj;

                        return mVConverter.Convert( obj, targetType, parameter, culture );
                    }
                    catch( Exception ) { }
                    return obj.ToString();
                }
            }

            /// <summary>
            /// Converts once using the first target type and copies that one result to every slot,
            /// so each source receives the same value; Binding.DoNothing leaves all sources
            /// unchanged.
            /// </summary>
            public object[] ConvertBack( object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture )
            {
                object rv = null;
                if( miActiveConversion )
                {
                    if( mVConverter == null )
                    {
                        try
                        {
                            // The TypeConverter path converts from the edited value's own type:
                            // with Int32Converter, the text "42" becomes 42, giving [42, 42] for
                            // two sources.
                            if( mConverter.CanConvertFrom( value.GetType() ) )
                                rv = mConverter.ConvertFrom( value );
                            else if( targetTypes[ 0 ] == typeof( object ) || targetTypes[ 0 ] == value.GetType() )
                                rv = value;
                            else
                                rv = Binding.DoNothing;
                        }
                        catch( Exception ) { rv = Binding.DoNothing; }
                    }
                    else
                    {
                        try
                        {
                            if( targetTypes[ 0 ] == typeof( object ) || targetTypes[ 0 ] == value.GetType() )
                                rv = value;
                            else
                                rv = mVConverter.ConvertBack( value, targetTypes[ 0 ], parameter, culture );
                        }
                        catch( Exception ) { rv = Binding.DoNothing; }
                    }
                }
                else
                    rv = value;
                // One slot per source binding, all holding the same converted value.
                object[] result = new object[ targetTypes.Length ];
                for( int i = 0; i < result.Length; i++ ) result[ i ] = rv;
                return result;
            }

            #endregion
        }
    }
}
