/*
 * Keeps a dimension item's indexer-bound values current in this detail control: whenever the item,
 * the tolerance group or the norm changes, the item is notified with "Item[]", the name WPF
 * bindings on an indexer listen to, so those cells re-read their values. Both dependency
 * properties and the norm event lead to that one notification, and a null item makes each path do
 * nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TaldeVan.DataModel.Core;
using TaldeVan.Ui.ItemViewModels;
using TaldeVan.Ui.ViewModels;
using TaldeVan.Ui.ViewModels.Tabs;
using TaldeVan.Ui.PrismEvents;
using Prism.Events;
using Telvibex.PrismServices;

namespace TaldeVan.Ui.Views
{
    /// <summary>
    /// Interaktionslogik für MaszItemDetailView.xaml
    /// </summary>
    public partial class MaszItemDetailView : UserControl
    {
        public static readonly DependencyProperty MaßItemProperty = DependencyProperty.Register(
    "MaßItem",
    typeof(ItemMaszBaseViewModel),
    typeof(MaszItemDetailView),
    new PropertyMetadata(
        null,
        MaßItemPropertyChangedCallback));

        public static readonly DependencyProperty ToleranzGruppeProperty = DependencyProperty.Register(
    "ToleranzGruppe",
    typeof(int?),
    typeof(MaszItemDetailView),
    new PropertyMetadata(
        null,
        ToleranzGruppePropertyChangedCallback));


        public MaszItemDetailView()
        {
            this.InitializeComponent();

            // Every constructed view subscribes, but the handler reaches only the item currently
            // set, so a norm change before MaßItem is set does nothing.
            PrismServiceManager.Instance.Resolve<IEventAggregator>().GetEvent<NormChangedEvent>().Subscribe(OnNormChanged);
        }

        private void OnNormChanged(string obj)
        {
            MaßItem?.NotifyPropertyChanged("Item[]");
        }

        /// <summary>
        /// Within this file the value is never read; setting it only triggers the refresh in its
        /// change callback.
        /// </summary>
        public int? ToleranzGruppe
        {
            get
            {
                return (int?)GetValue(ToleranzGruppeProperty);
            }

            set
            {
                SetValue(ToleranzGruppeProperty, value);
            }
        }


        public ItemMaszBaseViewModel MaßItem
        {
            get
            {
                return (ItemMaszBaseViewModel)GetValue(MaßItemProperty);
            }

            set
            {
                SetValue(MaßItemProperty, value);
            }
        }


        private static void MaßItemPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as MaszItemDetailView;
            // The new value is already stored when this runs, so replacing the item refreshes the
            // new one, and clearing it to null refreshes nothing.
            control?.MaßItem?.NotifyPropertyChanged("Item[]");
        }

        private static void ToleranzGruppePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as MaszItemDetailView;
            control?.MaßItem?.NotifyPropertyChanged("Item[]");
        }
    }
}
