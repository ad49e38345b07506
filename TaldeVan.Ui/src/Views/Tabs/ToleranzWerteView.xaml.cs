/*
 * Shows three tolerance tables for the selected norm and lets the user switch between two norms
 * with radio buttons. The grids' columns are built in code: one bold label column plus one column
 * per size range found in the manager's tolerance lists. Choosing a norm stores it in the user
 * settings, reloads the manager's tolerance values and publishes NormChangedEvent. This view is
 * itself subscribed, so its handler rebuilds the columns and announces the view model's three row
 * collections again. The column order must match the indexer positions through which the row items
 * are read.
 */
using TaldeVan.DataModel.Core;
using TaldeVan.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Telvibex.Common.App.Settings;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Telvibex.MVVM;
using TaldeVan.Ui.ViewModels.Tabs;
using TaldeVan.Ui.PrismEvents;
using TaldeVan.Ui.ItemViewModels;

namespace TaldeVan.Ui.Views.Tabs
{
    /// <summary>
    /// Interaktionslogik für ToleranzWerteView.xaml
    /// </summary>
    public partial class ToleranzWerteView : UserControl
    {
        public ToleranzWerteView()
        {
            this.InitializeComponent();

            // The stored norm is checked before the handlers are attached, so showing it stores
            // and publishes nothing.
            (UserSettingsProvider.GetValue(UserSettingsProvider.KEY_TALDEVAN_NORM) == "DIN16742" ? RadioButtonDin16742 : RadioButtonIso20457).IsChecked = true;
            // Both buttons share one handler, and WPF raises Checked only on the button whose
            // IsChecked turns true, so each switch stores and publishes once.
            RadioButtonIso20457.Checked += RadioButtonNorm_OnChecked;
            RadioButtonDin16742.Checked += RadioButtonNorm_OnChecked;
            
            try
            {
                // Everything below runs only if the instance resolves; an exception anywhere in
                // this block is logged, and a failed standard lookup leaves the grids without
                // columns and without the subscription.
                this.DataContext = ToleranzwerteViewModel.Instance;

                // With this subscription, the view's own publish in RadioButtonNorm_OnChecked
                // comes back to OnNormChanged.
                GuiManagerDinIso.Instance.EventAggregator.GetEvent<NormChangedEvent>().Subscribe(OnNormChanged);

                // Columns are built only after the data context is set and the subscription is
                // made, so an exception while building them still leaves the handler attached.
                CreateDataGridContents();
            }
            catch(Exception e)
            {
                PrismServiceManager.Instance.Resolve<ILoggingService>().Error(GetType(), "ToleranzWerteView: " + e.Message);
            }
        }

        private void CreateDataGridContentOfGrenzabmasze()
        {
            // GroupBy keeps groups in the order in which each size range first appears in the
            // list. That order fixes both the headers and the indexer position each column reads,
            // so the row items must hold their values in the same order.
            List<IGrouping<Maszbereiche, Toleranzen>> MaszbereichGruppen = GuiManagerDinIso.Instance.GetGrenzabmaszToleranzen().GroupBy(m => m.Maszbereiche).ToList();

            // Clearing first lets OnNormChanged call this again without stacking a second set of
            // columns.
            DataGridGrenzabmasze.Columns.Clear();
            int MaszbereichGruppenIndex = 0;

            // The first column shows each row's label from Column0, bold and left-aligned, under
            // an empty header; it is not counted in the index used below.
            DataGridGrenzabmasze.Columns.Add(new DataGridTextColumn() { Header = string.Empty, Binding = new Binding("Column0"), CellStyle = new Style(typeof(DataGridCell))
            {
                Setters = { new Setter { Property = TextBlock.FontWeightProperty, Value = FontWeights.Bold }, new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Left }, }
            } });

            foreach (IGrouping<Maszbereiche, Toleranzen> MaszbereichGruppe in MaszbereichGruppen)
            {
                var dataGridTemplateColumn = new DataGridTemplateColumn();

                var txtbHeader = new TextBlock();
                txtbHeader.Text = PadRangeSeparator(MaszbereichGruppe.Key.Designation);

                txtbHeader.FontSize = 11;
                txtbHeader.Margin = new Thickness(3);
                txtbHeader.FontWeight = FontWeights.Bold;
                dataGridTemplateColumn.Header = txtbHeader;



                // The path is an indexer, so with ranges A and B the grid gets the label column,
                // then A reading "[0]" and B reading "[1]" from each row.
                var boundCellText = new Binding("[" + MaszbereichGruppenIndex.ToString() + "]");
                // OneWay because the cells only display values; nothing is written back to the row
                // items.
                boundCellText.Mode = BindingMode.OneWay;


                // The factory builds the cell template in code, so each cell is a centred
                // TextBlock of size 11 carrying this column's own binding.
                FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                textBlockFactory.SetBinding(TextBlock.TextProperty, boundCellText);
                textBlockFactory.SetValue(TextBlock.FontSizeProperty, 11.0);
                textBlockFactory.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                textBlockFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

                var dataTemplte = new DataTemplate() { VisualTree = textBlockFactory };

                dataGridTemplateColumn.CellTemplate = dataTemplte;                
                DataGridGrenzabmasze.Columns.Add(dataGridTemplateColumn);

                // Incremented only after the column is added, which keeps the binding index in
                // step with the group position.
                MaszbereichGruppenIndex++;
            }
        }

        private void CreateDataGridContentOfProfilFormAbweichungen()
        {
            // Same construction as the Grenzabmasze grid, fed from GetProfilFormToleranzen: a
            // label column, then one indexer-bound column per size range in order of first
            // appearance.
            List<IGrouping<Maszbereiche, Toleranzen>> MaszbereichGruppen = GuiManagerDinIso.Instance.GetProfilFormToleranzen().GroupBy(m => m.Maszbereiche).ToList();

            DataGridProfilFormToleranzen.Columns.Clear();
            int MaszbereichGruppenIndex = 0;

            DataGridProfilFormToleranzen.Columns.Add(new DataGridTextColumn()
            {
                Header = string.Empty,
                Binding = new Binding("Column0"),
                CellStyle = new Style(typeof(DataGridCell))
                {
                    Setters = { new Setter { Property = TextBlock.FontWeightProperty, Value = FontWeights.Bold }, new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Left }, }
                }
            });

            foreach (IGrouping<Maszbereiche, Toleranzen> MaszbereichGruppe in MaszbereichGruppen)
            {
                var dataGridTemplateColumn = new DataGridTemplateColumn();

                var txtbHeader = new TextBlock();
                txtbHeader.Text = PadRangeSeparator(MaszbereichGruppe.Key.Designation);

                txtbHeader.FontSize = 11;
                txtbHeader.Margin = new Thickness(3);
                txtbHeader.FontWeight = FontWeights.Bold;
                    
                dataGridTemplateColumn.Header = txtbHeader;



                var boundCellText = new Binding("[" + MaszbereichGruppenIndex.ToString() + "]");
                boundCellText.Mode = BindingMode.OneWay;


                FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                textBlockFactory.SetBinding(TextBlock.TextProperty, boundCellText);
                textBlockFactory.SetValue(TextBlock.FontSizeProperty, 11.0);
                textBlockFactory.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                textBlockFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

                var dataTemplte = new DataTemplate() { VisualTree = textBlockFactory };

                dataGridTemplateColumn.CellTemplate = dataTemplte;
                DataGridProfilFormToleranzen.Columns.Add(dataGridTemplateColumn);

                MaszbereichGruppenIndex++;
            }
        }

        private void CreateDataGridContentOfZylindrischeTolZonen()
        {
            // Same construction again for the GetZylindrischeTolZonenToleranzen list; with no
            // tolerances the grid keeps only the label column.
            List<IGrouping<Maszbereiche, Toleranzen>> MaszbereichGruppen = GuiManagerDinIso.Instance.GetZylindrischeTolZonenToleranzen().GroupBy(m => m.Maszbereiche).ToList();
            
            DataGridZylindrischeTolZonen.Columns.Clear();
            int MaszbereichGruppenIndex = 0;

            DataGridZylindrischeTolZonen.Columns.Add(new DataGridTextColumn()
            {
                Header = string.Empty,
                Binding = new Binding("Column0"),
                CellStyle = new Style(typeof(DataGridCell))
                {
                    Setters = { new Setter { Property = TextBlock.FontWeightProperty, Value = FontWeights.Bold }, new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Left }, }
                }
            });

            foreach (IGrouping<Maszbereiche, Toleranzen> MaszbereichGruppe in MaszbereichGruppen)
            {
                var dataGridTemplateColumn = new DataGridTemplateColumn();

                var txtbHeader = new TextBlock();
                txtbHeader.Text = PadRangeSeparator(MaszbereichGruppe.Key.Designation);

                txtbHeader.FontSize = 11;
                txtbHeader.Margin = new Thickness(3);
                txtbHeader.FontWeight = FontWeights.Bold;

                dataGridTemplateColumn.Header = txtbHeader;



                var boundCellText = new Binding("[" + MaszbereichGruppenIndex.ToString() + "]");
                boundCellText.Mode = BindingMode.OneWay;


                FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                textBlockFactory.SetBinding(TextBlock.TextProperty, boundCellText);
                textBlockFactory.SetValue(TextBlock.FontSizeProperty, 11.0);
                textBlockFactory.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                textBlockFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

                var dataTemplte = new DataTemplate() { VisualTree = textBlockFactory };

                dataGridTemplateColumn.CellTemplate = dataTemplte;
                DataGridZylindrischeTolZonen.Columns.Add(dataGridTemplateColumn);

                MaszbereichGruppenIndex++;
            }
        }

        /// <summary>
        /// Rebuilds all three grids from the manager's current lists; an exception in one rebuild
        /// stops the ones after it.
        /// </summary>
        private void CreateDataGridContents()
        {
            this.CreateDataGridContentOfGrenzabmasze();
            this.CreateDataGridContentOfZylindrischeTolZonen();
            this.CreateDataGridContentOfProfilFormAbweichungen();
        }

        /// <summary>
        /// Pads the range separator with spaces so a header like "3...6" becomes "3 ... 6". A null
        /// designation would throw.
        /// </summary>
        private string PadRangeSeparator(string text)
        {
            return text.Replace("...", " ... ");
        }


        /// <summary>
        /// Stores the chosen norm, reloads its tables and tells every subscriber.
        /// </summary>
        private void RadioButtonNorm_OnChecked(object sender, RoutedEventArgs e)
        {
            // The norm name comes from the button's Tag and is used unchanged as the settings
            // value, the reload argument and the event payload; a Tag that is not a string makes
            // the cast throw.
            string norm = (string)((RadioButton)sender).Tag;
            UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_TALDEVAN_NORM, norm);
            // Saved immediately, so the stored value that the constructor reads is this norm.
            UserSettingsProvider.Save();
            // Reloaded before publishing so that subscribers, including OnNormChanged here,
            // rebuild from the new norm's values rather than the old ones.
            GuiManagerDinIso.Instance.ReadToleranzwerte_UpdateCollection(norm);
            GuiManagerDinIso.Instance.EventAggregator.GetEvent<NormChangedEvent>().Publish(norm);
        }

        private void OnNormChanged(string obj)
        {
            // Columns come first so that their count and headers match the reloaded lists before
            // the rows are re-read through their indexers.
            CreateDataGridContents();

            // Each call names one of the three row-collection properties of the shared instance
            // through a lambda; all three are announced because all three grids were rebuilt.
            ToleranzwerteViewModel.Instance.NotifyPropertyChanged<Telvibex.Common.OptimizedObservableCollection<ItemMaszbereicheRowViewModel>
                    >(m => ToleranzwerteViewModel.Instance.ProfilFormToleranzRowItems);

            ToleranzwerteViewModel.Instance.NotifyPropertyChanged<Telvibex.Common.OptimizedObservableCollection<ItemMaszbereicheRowViewModel>
                    >(m => ToleranzwerteViewModel.Instance.GrenzabmaszeRowItems);

            ToleranzwerteViewModel.Instance.NotifyPropertyChanged<Telvibex.Common.OptimizedObservableCollection<ItemMaszbereicheRowViewModel>
                    >(m => ToleranzwerteViewModel.Instance.ZylindrischeTolZonenRowItems);
        }
    }
}
