namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Searching;
  using QuaneniaSoftware.Text.Searching.Implementation;
  using QuaneniaSoftware.Windows;
  using QuaneniaSoftware.Windows.Controls;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using System.Windows.Automation.Peers;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using System.Windows.Input;
  using System.Windows.Interop;
  using System.Windows.Media;
  using System.Windows.Media.Animation;
  using System.Windows.Media.Effects;
  using System.Windows.Threading;
  
  
  /// <summary>
  /// Represents a search bar that can be added into an adornment window or other user interface control.
  /// </summary>
  [System.Windows.TemplatePartAttribute(Name="PART_FindWhatTextBox", Type=typeof(System.Windows.Controls.TextBox))]
  public class EditorSearchView : System.Windows.Controls.Control
  {
    private const string PART_FindWhatTextBox = "PART_FindWhatTextBox";
    private System.Collections.ObjectModel.ReadOnlyCollection<QuaneniaSoftware.Text.Searching.ISearchPatternProvider> searchPatternProviders;
    
    /// <summary>
    /// Identifies the FindNext routed command.
    /// </summary>
    private static System.Windows.Input.RoutedCommand _findNextCommand;
    
    /// <summary>
    /// Identifies the ReplaceAll routed command.
    /// </summary>
    private static System.Windows.Input.RoutedCommand _replaceAllCommand;
    
    /// <summary>
    /// Identifies the ReplaceNext routed command.
    /// </summary>
    private static System.Windows.Input.RoutedCommand _replaceNextCommand;
    
    /// <summary>
    /// Identifies the SetMode routed command.
    /// </summary>
    private static System.Windows.Input.RoutedCommand _setModeCommand;
    
    /// <summary>
    /// Identifies the ToggleOptionsPanelExpansion routed command.
    /// </summary>
    private static System.Windows.Input.RoutedCommand _toggleOptionsPanelExpansionCommand;
    
    /// <summary>
    /// Identifies the IsModeToolBarVisible dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty IsModeToolBarVisibleProperty;
    
    /// <summary>
    /// Identifies the IsOptionsPanelExpanded dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty IsOptionsPanelExpandedProperty;
    
    /// <summary>
    /// Identifies the Mode dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty ModeProperty;
    
    /// <summary>
    /// Identifies the SearchOptions dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SearchOptionsProperty;
    
    /// <summary>
    /// Identifies the SearchPatternProviderFactory dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SearchPatternProviderFactoryProperty;
    
    /// <summary>
    /// Identifies the SyntaxEditor dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SyntaxEditorProperty;
    
    /// <summary>
    /// Identifies the QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.ModeChanged routed event.
    /// </summary>
    public static readonly System.Windows.RoutedEvent ModeChangedEvent;
    
    /// <summary>
    /// Initializes static members of the <see cref="EditorSearchView"/> class.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static EditorSearchView()
    {
      // Register dependency properties
      EditorSearchView.IsModeToolBarVisibleProperty = System.Windows.DependencyProperty.Register("IsModeToolBarVisible", typeof(bool), typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView), new System.Windows.FrameworkPropertyMetadata(true));
      EditorSearchView.IsOptionsPanelExpandedProperty = System.Windows.DependencyProperty.Register("IsOptionsPanelExpanded", typeof(bool), typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView), new System.Windows.FrameworkPropertyMetadata(false));
      EditorSearchView.ModeProperty = System.Windows.DependencyProperty.Register("Mode", typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode), typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView), new System.Windows.FrameworkPropertyMetadata(EditorSearchMode.Find, new System.Windows.PropertyChangedCallback(EditorSearchView.ModeProperty_Changed)));
      EditorSearchView.SearchOptionsProperty = System.Windows.DependencyProperty.Register("SearchOptions", typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorSearchOptions), typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView), new System.Windows.FrameworkPropertyMetadata(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditorSearchOptions()));
      EditorSearchView.SearchPatternProviderFactoryProperty = System.Windows.DependencyProperty.Register("SearchPatternProviderFactory", typeof(QuaneniaSoftware.Text.Searching.ISearchPatternProviderFactory), typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView), new System.Windows.FrameworkPropertyMetadata(new QuaneniaSoftware.Text.Searching.Implementation.DefaultSearchPatternProviderFactory(), new System.Windows.PropertyChangedCallback(EditorSearchView.SearchPatternProviderFactoryProperty_Changed)));
      EditorSearchView.SyntaxEditorProperty = System.Windows.DependencyProperty.Register("SyntaxEditor", typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor), typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView), new System.Windows.FrameworkPropertyMetadata(((System.Windows.PropertyChangedCallback)(null))));
      // Register routed events
      EditorSearchView.ModeChangedEvent = System.Windows.EventManager.RegisterRoutedEvent("ModeChanged", System.Windows.RoutingStrategy.Bubble, typeof(System.Windows.RoutedEventHandler), typeof(EditorSearchView));
      // Override property metadata
      System.Windows.Controls.Control.IsTabStopProperty.OverrideMetadata(typeof(EditorSearchView), new System.Windows.FrameworkPropertyMetadata(false));
      System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorSearchView), new System.Windows.FrameworkPropertyMetadata(typeof(EditorSearchView)));
      System.Windows.UIElement.FocusableProperty.OverrideMetadata(typeof(EditorSearchView), new System.Windows.FrameworkPropertyMetadata(false));
      // Register command bindings
      System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new System.Windows.Input.CommandBinding(EditorSearchView.FindNextCommand, new System.Windows.Input.ExecutedRoutedEventHandler(EditorSearchView.OnFindNextCommandExecuted), new System.Windows.Input.CanExecuteRoutedEventHandler(EditorSearchView.OnFindNextCommandCanExecute)));
      System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new System.Windows.Input.CommandBinding(EditorSearchView.ReplaceAllCommand, new System.Windows.Input.ExecutedRoutedEventHandler(EditorSearchView.OnReplaceAllCommandExecuted), new System.Windows.Input.CanExecuteRoutedEventHandler(EditorSearchView.OnReplaceAllCommandCanExecute)));
      System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new System.Windows.Input.CommandBinding(EditorSearchView.ReplaceNextCommand, new System.Windows.Input.ExecutedRoutedEventHandler(EditorSearchView.OnReplaceNextCommandExecuted), new System.Windows.Input.CanExecuteRoutedEventHandler(EditorSearchView.OnReplaceNextCommandCanExecute)));
      System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new System.Windows.Input.CommandBinding(EditorSearchView.SetModeCommand, new System.Windows.Input.ExecutedRoutedEventHandler(EditorSearchView.OnSetModeCommandExecuted)));
      System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new System.Windows.Input.CommandBinding(EditorSearchView.ToggleOptionsPanelExpansionCommand, new System.Windows.Input.ExecutedRoutedEventHandler(EditorSearchView.OnToggleOptionsPanelExpansionCommandExecuted)));
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="EditorSearchView"/> class.
    /// </summary>
    public EditorSearchView()
    {
      this.EnsureSearchPatternProviders();
    }
    
    /// <summary>
    /// Gets the identifier for the <see cref="FindNextCommand"/> property.
    /// </summary>
    public static System.Windows.Input.RoutedCommand FindNextCommand
    {
      get
      {
        if (_findNextCommand == null)
          _findNextCommand = new System.Windows.Input.RoutedCommand("FindNext", typeof(EditorSearchView));
        return _findNextCommand;
      }
    }
    
    /// <summary>
    /// Sets keyboard focus to the <b>Find what</b> <see cref="T:System.Windows.Controls.TextBox"/> within this <see cref="EditorSearchView"/> instance.
    /// </summary>
    /// <returns>
    /// 	<b>true</b> if the keyboard focus was set; <b>false</b> if this <see cref="EditorSearchView"/> instance doesn't contain a <b>Find what</b> <see cref="T:System.Windows.Controls.TextBox"/>.
    /// </returns>
    public bool FocusFindWhatTextBox()
    {
      System.Windows.Controls.TextBox findWhatTextBox = this.GetTemplateChild(PART_FindWhatTextBox) as System.Windows.Controls.TextBox;
      if (findWhatTextBox != null)
      {
        findWhatTextBox.SelectAll();
        return findWhatTextBox.Focus();
      }
      return false;
    }
    
    /// <summary>
    /// Gets or sets whether the mode toolbar is visible.
    /// </summary>
    /// <value>The mode toolbar visible state.</value>
    public bool IsModeToolBarVisible
    {
      get
      {
        return ((bool)(this.GetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.IsModeToolBarVisibleProperty)));
      }
      set
      {
        this.SetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.IsModeToolBarVisibleProperty, value);
      }
    }
    
    /// <summary>
    /// Gets or sets whether the options panel is expanded.
    /// </summary>
    /// <value>The options panel expanded state.</value>
    public bool IsOptionsPanelExpanded
    {
      get
      {
        return ((bool)(this.GetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.IsOptionsPanelExpandedProperty)));
      }
      set
      {
        this.SetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.IsOptionsPanelExpandedProperty, value);
      }
    }
    
    /// <summary>
    /// Gets or sets the mode.
    /// </summary>
    /// <value>The mode.</value>
    public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode Mode
    {
      get
      {
        return ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode)(this.GetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.ModeProperty)));
      }
      set
      {
        this.SetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.ModeProperty, value);
      }
    }
    
    /// <summary>
    /// Is raised when a key is pressed.
    /// </summary>
    /// <param name="e">A <see cref="T:System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
    protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
    {
      if (e == null)
        throw new System.ArgumentNullException("e");
      
      // Call the base class
      base.OnKeyDown(e);
      
      if (!e.Handled)
      {
        if (Keyboard.Modifiers == ModifierKeys.None)
        {
          if (e.Key == Key.Return)
          {
            // Verify that the command can be executed
            if (EditorSearchView.FindNextCommand.CanExecute(null, this))
              EditorSearchView.FindNextCommand.Execute(null, this);
          }
        }
      }
    }
    
    /// <summary>
    /// Raises the ModeChanged event.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnModeChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode oldValue, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode newValue)
    {
      // Raise event
      var ea = new QuaneniaSoftware.Windows.PropertyChangedRoutedEventArgs<QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode>(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.ModeChangedEvent, oldValue, newValue);
      ea.Source = this;
      this.RaiseEvent(ea);
    }

    /// <summary>
    /// Occurs when the <see cref="Primitives.EditorSearchView.Mode"/> property is changed.
    /// </summary>
    [System.ComponentModel.Description("Occurs when the Mode property is changed.")]
    public event System.Windows.RoutedEventHandler ModeChanged
    {
      add
      {
        this.AddHandler(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.ModeChangedEvent, value);
      }
      remove
      {
        this.RemoveHandler(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.ModeChangedEvent, value);
      }
    }

    /// <summary>
    /// Identifies the <see cref="ReplaceAllCommand"/> property.
    /// </summary>
    public static System.Windows.Input.RoutedCommand ReplaceAllCommand
    {
      get
      {
        if (_replaceAllCommand == null)
          _replaceAllCommand = new System.Windows.Input.RoutedCommand("ReplaceAll", typeof(EditorSearchView));
        return _replaceAllCommand;
      }
    }
    
    /// <summary>
    /// Identifies the <see cref="ReplaceNextCommand"/> property.
    /// </summary>
    public static System.Windows.Input.RoutedCommand ReplaceNextCommand
    {
      get
      {
        if (_replaceNextCommand == null)
          _replaceNextCommand = new System.Windows.Input.RoutedCommand("ReplaceNext", typeof(EditorSearchView));
        return _replaceNextCommand;
      }
    }
    
    /// <summary>
    /// Gets or sets the search options.
    /// </summary>
    /// <value>The search options.</value>
    public QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorSearchOptions SearchOptions
    {
      get
      {
        return ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorSearchOptions)(this.GetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.SearchOptionsProperty)));
      }
      set
      {
        this.SetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.SearchOptionsProperty, value);
      }
    }
    
    /// <summary>
    /// Gets the read-only collection of search pattern providers.
    /// </summary>
    /// <value>The read-only collection of search pattern providers.</value>
    public System.Collections.ObjectModel.ReadOnlyCollection<QuaneniaSoftware.Text.Searching.ISearchPatternProvider> SearchPatternProviders
    {
      get
      {
        return this.searchPatternProviders;
      }
    }
    
    /// <summary>
    /// Gets or sets the search pattern provider factory.
    /// </summary>
    /// <value>The search pattern provider factory.</value>
    public QuaneniaSoftware.Text.Searching.ISearchPatternProviderFactory SearchPatternProviderFactory
    {
      get
      {
        return ((QuaneniaSoftware.Text.Searching.ISearchPatternProviderFactory)(this.GetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.SearchPatternProviderFactoryProperty)));
      }
      set
      {
        this.SetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.SearchPatternProviderFactoryProperty, value);
      }
    }
    
    /// <summary>
    /// Identifies the <see cref="SetModeCommand"/> property.
    /// </summary>
    public static System.Windows.Input.RoutedCommand SetModeCommand
    {
      get
      {
        if (_setModeCommand == null)
          _setModeCommand = new System.Windows.Input.RoutedCommand("SetMode", typeof(EditorSearchView));
        return _setModeCommand;
      }
    }
    
    /// <summary>
    /// Gets or sets the syntax editor.
    /// </summary>
    /// <value>The syntax editor.</value>
    public QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor SyntaxEditor
    {
      get
      {
        return ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor)(this.GetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.SyntaxEditorProperty)));
      }
      set
      {
        this.SetValue(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView.SyntaxEditorProperty, value);
      }
    }
    
    /// <summary>
    /// Identifies the <see cref="ToggleOptionsPanelExpansionCommand"/> property.
    /// </summary>
    public static System.Windows.Input.RoutedCommand ToggleOptionsPanelExpansionCommand
    {
      get
      {
        if (_toggleOptionsPanelExpansionCommand == null)
          _toggleOptionsPanelExpansionCommand = new System.Windows.Input.RoutedCommand("ToggleOptionsPanelExpansion", typeof(EditorSearchView));
        return _toggleOptionsPanelExpansionCommand;
      }
    }
    
    /// <summary>
    /// Executes the CanExecute event of the FindNext command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnFindNextCommandCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      var searchOptions = searchView.SearchOptions;
      e.CanExecute = ((searchView.SyntaxEditor != null) && (searchOptions != null) && (!string.IsNullOrEmpty(searchOptions.FindText)));
      e.Handled = true;
    }
    
    /// <summary>
    /// Executes the Executed event of the FindNext command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnFindNextCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor syntaxEditor = searchView.SyntaxEditor;
      if ((syntaxEditor != null))
      {
        if ((syntaxEditor.ActiveView != null))
        {
          try
          {
            syntaxEditor.ActiveView.Searcher.FindNext(searchView.SearchOptions);
          }
          catch (QuaneniaSoftware.Text.RegularExpressions.InvalidRegexPatternException exc)
          {
            MessageBox.Show(exc.Message);
          }
        }
      }
    }
    
    /// <summary>
    /// Handles when the <see cref="Primitives.EditorSearchView.ModeProperty"/> is modified.
    /// </summary>
    /// <param name="sender">The owner object.</param>
    /// <param name="e">A description of the property change.</param>
    private static void ModeProperty_Changed(System.Windows.DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
      var view = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      view.OnModeChanged(((QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode)(e.OldValue)), ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode)(e.NewValue)));
    }
    
    /// <summary>
    /// Executes the CanExecute event of the ReplaceAll command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnReplaceAllCommandCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      var searchOptions = searchView.SearchOptions;
      e.CanExecute = ((searchView.SyntaxEditor != null) && (searchOptions != null) && (!string.IsNullOrEmpty(searchOptions.FindText)));
      e.Handled = true;
    }
    
    /// <summary>
    /// Executes the Executed event of the ReplaceAll command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnReplaceAllCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor syntaxEditor = searchView.SyntaxEditor;
      if ((syntaxEditor != null))
      {
        if ((syntaxEditor.ActiveView != null))
        {
          try
          {
            syntaxEditor.ActiveView.Searcher.ReplaceAll(searchView.SearchOptions);
          }
          catch (QuaneniaSoftware.Text.RegularExpressions.InvalidRegexPatternException exc)
          {
            MessageBox.Show(exc.Message);
          }
        }
      }
    }
    
    /// <summary>
    /// Executes the CanExecute event of the ReplaceNext command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnReplaceNextCommandCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      var searchOptions = searchView.SearchOptions;
      e.CanExecute = ((searchView.SyntaxEditor != null) && (searchOptions != null) && (!string.IsNullOrEmpty(searchOptions.FindText)));
      e.Handled = true;
    }
    
    /// <summary>
    /// Executes the Executed event of the ReplaceNext command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnReplaceNextCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor syntaxEditor = searchView.SyntaxEditor;
      if ((syntaxEditor != null))
      {
        if ((syntaxEditor.ActiveView != null))
        {
          try
          {
            syntaxEditor.ActiveView.Searcher.ReplaceNext(searchView.SearchOptions);
          }
          catch (QuaneniaSoftware.Text.RegularExpressions.InvalidRegexPatternException exc)
          {
            MessageBox.Show(exc.Message);
          }
        }
      }
    }
    
    /// <summary>
    /// Handles when the <see cref="Primitives.EditorSearchView.SearchPatternProviderFactoryProperty"/> is modified.
    /// </summary>
    /// <param name="sender">The owner object.</param>
    /// <param name="e">A description of the property change.</param>
    private static void SearchPatternProviderFactoryProperty_Changed(System.Windows.DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
      var view = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      view.EnsureSearchPatternProviders();
    }
    
    /// <summary>
    /// Executes the Executed event of the SetMode command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnSetModeCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      if ((e.Parameter is QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode))
      {
        QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode mode = ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchMode)(e.Parameter));
        searchView.Mode = mode;
      }
    }
    
    /// <summary>
    /// Executes the Executed event of the ToggleOptionsPanelExpansion command.
    /// </summary>
    /// <param name="sender">The event source that should be a <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/>.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnToggleOptionsPanelExpansionCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var searchView = sender as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView;
      searchView.IsOptionsPanelExpanded = !searchView.IsOptionsPanelExpanded;
    }
    
    /// <summary>
    /// Ensures that the <see cref="Primitives.EditorSearchView.SearchPatternProviders"/> collection has valid search pattern providers.
    /// </summary>
    private void EnsureSearchPatternProviders()
    {
      // Get the new providers
      List<QuaneniaSoftware.Text.Searching.ISearchPatternProvider> newProviders = new List<QuaneniaSoftware.Text.Searching.ISearchPatternProvider>();
      var providers = ((SearchPatternProviderFactory != null) ? SearchPatternProviderFactory.CreateProviders() : null);
      if ((providers != null))
      {
        using (System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Searching.ISearchPatternProvider> providerEnumerator = providers.GetEnumerator())
        {
          while (providerEnumerator.MoveNext())
          {
            QuaneniaSoftware.Text.Searching.ISearchPatternProvider provider = providerEnumerator.Current;
            newProviders.Add(provider);
          }
        }
      }
      
      // Add the normal provider if none are available
      if ((newProviders.Count == 0))
        newProviders.Add(QuaneniaSoftware.Text.Searching.SearchPatternProviders.Normal);
      this.searchPatternProviders = newProviders.AsReadOnly();
    }
  }
  
  /// <summary>
  /// A base class for glyph margins.
  /// </summary>
  [System.Windows.TemplatePartAttribute(Name="PART_Presenter", Type=typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElement))]
  public abstract class TextWordWrapGlyphMarginBase : System.Windows.Controls.Control
  {
    private const string PART_Presenter = "PART_Presenter";
    private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElement presenterElement;
    private QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView view;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="TextWordWrapGlyphMarginBase"/> class.
    /// </summary>
    /// <param name="view">The text view.</param>
    protected TextWordWrapGlyphMarginBase(QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView view)
    {
      if (view == null)
        throw new System.ArgumentNullException("view");
      
      // Hook events
      this.view = view;
      view.MarginsDestroyed += new System.EventHandler(this.OnViewMarginsDestroyed);
      view.TextAreaLayout += new System.EventHandler<QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
    }
    
    /// <summary>
    /// Raised when the element is custom drawn.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElementCustomDrawEventArgs"/> instance containing the event data.</param>
    private void OnCustomDraw(object sender, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElementCustomDrawEventArgs e)
    {
      // Get the path geometry
      System.Windows.Media.Geometry boxGeometry = System.Windows.Media.Geometry.Parse("M 1.5,0.5 L 8.5,0.5 L 8.5,6.5 L 1.5,6.5 z");
      System.Windows.Media.Geometry arrowGeometry = System.Windows.Media.Geometry.Parse("M 4.5,5 L 7.5,2.5 L 4.5,0.5 z");
      
      // Draw the wrapped line indicators
      QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLineCollection viewLines = this.view.VisibleViewLines;
      foreach (QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine viewLine in viewLines)
      {
        if (!viewLine.HasHardLineBreak)
        {
          // Draw the box for the line
          System.Windows.Rect viewLineBounds = view.TransformFromTextArea(viewLine.Bounds);
          viewLineBounds = view.VisualElement.TransformToDescendant(((System.Windows.Media.Visual)(this.presenterElement))).TransformBounds(viewLineBounds);
          System.Windows.Size viewBoxSize = new System.Windows.Size(10, 7);
          
          // Left align the arrow within the element
          int left = 0;
          
          // Center the arrow within the viewline
          double top = viewLineBounds.Top + ((int)(((viewLineBounds.Height - viewBoxSize.Height) / 2)));
          e.DrawingContext.PushTransform(new System.Windows.Media.TranslateTransform(left, top));
          e.DrawingContext.DrawGeometry(null, new System.Windows.Media.Pen(this.Foreground, 1), boxGeometry);
          e.DrawingContext.DrawGeometry(this.Foreground, null, arrowGeometry);
          e.DrawingContext.Pop();
        }
      }
    }
    
    /// <summary>
    /// Handles when the view's margins are destroyed because the user interface is being destroyed.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The event arguments.</param>
    private void OnViewMarginsDestroyed(object sender, System.EventArgs e)
    {
      // Unhook events
      this.view.MarginsDestroyed -= new System.EventHandler(this.OnViewMarginsDestroyed);
      this.view.TextAreaLayout -= new System.EventHandler<QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
    }
    
    /// <summary>
    /// Handles when a view's text area layout is changed.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">A <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextViewTextAreaLayoutEventArgs"/> that contains the event data.</param>
    private void OnViewTextAreaLayout(object sender, QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextViewTextAreaLayoutEventArgs e)
    {
      if (((this.presenterElement != null) && (this.Visibility == System.Windows.Visibility.Visible)))
        this.presenterElement.InvalidateVisual();
    }

    /// <summary>
    /// Builds the visual tree for the element when a new template is applied.
    /// </summary>
    public override void OnApplyTemplate()
    {
      // Call the base method
      base.OnApplyTemplate();
      
      // Unhook events
      if ((this.presenterElement != null))
        this.presenterElement.CustomDraw -= new System.EventHandler<QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
      
      // Get template parts
      this.presenterElement = this.GetTemplateChild(PART_Presenter) as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElement;
      
      // Set default values
      if ((this.presenterElement != null))
      {
        this.presenterElement.MinWidth = 10;
      }
      
      // Hook events
      if ((this.presenterElement != null))
      {
        this.presenterElement.CustomDraw += new System.EventHandler<QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
      }
    }
    
    /// <summary>
    /// Gets the view.
    /// </summary>
    /// <value>The view.</value>
    protected QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView View
    {
      get
      {
        return this.view;
      }
    }
    
    /// <summary>
    /// Gets the visual element that is the owner of this instance.
    /// </summary>
    /// <value>The visual element that is the owner of this instance.</value>
    public System.Windows.FrameworkElement VisualElement
    {
      get
      {
        return this;
      }
    }
  }
}
