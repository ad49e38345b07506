/*
 * Builds a status bar in code with three controls: a read-only server indicator, a language combo
 * box and a scale slider. User changes to the language and the scale become bubbling routed events
 * carrying the old and the new value. The check box and the combo box bind one way to
 * ServiceConnected and CurrentLanguage of the DataContext, so the view never writes back to the
 * model. A parent learns of a choice only through LanguageChanged or ScaleFactorChanged. The
 * slider stays disabled until ScalingPossible is set true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Telvibex.Common.App.UI.Views
{
    /// <summary>
    /// Status bar of the main window: the server connection, the language and the scale of the
    /// content. Its DataContext is the main window's view model.
    /// </summary>
    public class StatusBarView : UserControl
    {
        public static readonly RoutedEvent LanguageChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(LanguageChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<string>), typeof(StatusBarView));

        public static readonly RoutedEvent ScaleFactorChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ScaleFactorChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double>), typeof(StatusBarView));

        private readonly ComboBox _comboBoxLanguage;
        private readonly Slider _sliderScale;
        private string _language;
        private double _scaleFactor;

        public StatusBarView()
        {
            // With hit testing and focus turned off, the user cannot toggle the box; it only
            // mirrors the binding.
            var checkBoxServer = new CheckBox { Content = "Server", IsHitTestVisible = false, Focusable = false };
            checkBoxServer.SetBinding(ToggleButton.IsCheckedProperty, new Binding("ServiceConnected") { Mode = BindingMode.OneWay });

            _comboBoxLanguage = new ComboBox { ItemsSource = UiHelper.Languages, DisplayMemberPath = "Value", SelectedValuePath = "Key" };
            // The list shows each entry's Value and selects by its Key, so CurrentLanguage selects
            // an entry only when it equals one of the Keys.
            _comboBoxLanguage.SetBinding(Selector.SelectedValueProperty, new Binding("CurrentLanguage") { Mode = BindingMode.OneWay });
            _comboBoxLanguage.SelectionChanged += ComboBoxLanguage_OnSelectionChanged;

            _sliderScale = new Slider { Minimum = 0.5, Maximum = 2, Width = 150, IsEnabled = false };
            _sliderScale.ValueChanged += SliderScale_OnValueChanged;

            var statusBar = new StatusBar();
            statusBar.Items.Add(checkBoxServer);
            statusBar.Items.Add(_comboBoxLanguage);
            statusBar.Items.Add(_sliderScale);
            Content = statusBar;
        }

        public event RoutedPropertyChangedEventHandler<string> LanguageChanged
        {
            add { AddHandler(LanguageChangedEvent, value); }
            remove { RemoveHandler(LanguageChangedEvent, value); }
        }

        public event RoutedPropertyChangedEventHandler<double> ScaleFactorChanged
        {
            add { AddHandler(ScaleFactorChangedEvent, value); }
            remove { RemoveHandler(ScaleFactorChangedEvent, value); }
        }

        /// <summary>
        /// Each setting raises ScaleFactorChanged, the same value too.
        /// </summary>
        public double ScaleFactor
        {
            get => _scaleFactor;
            set
            {
                var oldValue = _scaleFactor;
                // The field is set before the slider, so the ValueChanged this triggers sees
                // NewValue equal to _scaleFactor and does not call the setter again.
                _scaleFactor = value;
                _sliderScale.Value = value;
                RaiseEvent(new RoutedPropertyChangedEventArgs<double>(oldValue, value, ScaleFactorChangedEvent));
            }
        }

        public bool ScalingPossible
        {
            get => _sliderScale.IsEnabled;
            set => _sliderScale.IsEnabled = value;
        }

        private void ComboBoxLanguage_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var oldLanguage = _language;
            // SelectedValue is null when nothing is selected; then no event is raised, but
            // _language still becomes null, so the next raised event reports null as its old
            // value.
            _language = (string)_comboBoxLanguage.SelectedValue;
            if (_language != null)
            {
                RaiseEvent(new RoutedPropertyChangedEventArgs<string>(oldLanguage, _language, LanguageChangedEvent));
            }
        }

        private void SliderScale_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Only a value that differs from the stored factor goes through the setter. For
            // example, a drag from 1 to 1.5 raises ScaleFactorChanged(1, 1.5); the setter then
            // assigns 1.5 to the slider again, which is no change.
            if (e.NewValue != _scaleFactor)
            {
                ScaleFactor = e.NewValue;
            }
        }
    }
}
