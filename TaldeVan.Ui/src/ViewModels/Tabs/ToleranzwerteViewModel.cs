/*
 * Builds the row view models for three tolerance tables (limit deviations, profile/form tolerances
 * and cylindrical tolerance zones) from data supplied by GuiManagerDinIso, and marks which rows
 * are usable depending on the demo status. A single instance, created on first access, subscribes
 * to LicenseCheckedEvent. When that event arrives, it sets IsDemoVersion and raises change
 * notifications for all three collections so that bound views read them again. Each collection
 * getter clears its backing collection and refills the same object on every read. Before the first
 * license check, two of the getters return null, while the limit-deviation getter still builds
 * rows, all of them unusable.
 */
using Telvibex.Common;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using TaldeVan.Definitions;
using TaldeVan.DataModel.Core;
using TaldeVan.Ui.ItemViewModels;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaldeVan.Ui.ViewModels.Tabs
{
    public class ToleranzwerteViewModel : BaseViewmodel
    {
        /// <summary>
        /// Created on the first read of Instance; the constructor is private, so there is no other
        /// way to get one.
        /// </summary>
        private static ToleranzwerteViewModel _instance;
        protected IEventAggregator _eventAggregator;
        private OptimizedObservableCollection<ItemMaszbereicheRowViewModel> _grenzabmaszeRowItems = new OptimizedObservableCollection<ItemMaszbereicheRowViewModel>();
        private OptimizedObservableCollection<ItemMaszbereicheRowViewModel> _profilFormToleranzRowItems = new OptimizedObservableCollection<ItemMaszbereicheRowViewModel>();
        private OptimizedObservableCollection<ItemMaszbereicheRowViewModel> _zylindrischeTolZonenRowItems = new OptimizedObservableCollection<ItemMaszbereicheRowViewModel>();
        /// <summary>
        /// Null until the first LicenseCheckedEvent; true means demo, false means full version.
        /// </summary>
        private bool? _isDemoVersion;

        private ToleranzwerteViewModel()
        {
            // Prism events do not replay, so any license check published before Instance is first
            // read is not seen here.
            _eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
            _eventAggregator.GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);
        }

        public static ToleranzwerteViewModel Instance
        {
            get { return _instance ?? (_instance = new ToleranzwerteViewModel()); }
        }

        public OptimizedObservableCollection<ItemMaszbereicheRowViewModel> GrenzabmaszeRowItems
        {
            get
            {
                // Refilling the existing collection keeps the object views are bound to, but every
                // read queries the data again and rebuilds all rows.
                if (_grenzabmaszeRowItems.Any())
                    _grenzabmaszeRowItems.Clear();
                CreateGrenzabmaszRowItems(_grenzabmaszeRowItems);
                return _grenzabmaszeRowItems;
            }
        }

        public bool? IsDemoVersion
        {
            get { return _isDemoVersion; }
            set
            {
                _isDemoVersion = value;
                NotifyPropertyChanged(m => IsDemoVersion);
            }
        }

        public OptimizedObservableCollection<ItemMaszbereicheRowViewModel> ProfilFormToleranzRowItems
        {
            get
            {
                // While the license state is unknown, this returns null so bound views show no
                // rows until OnLicenseChecked raises the notification.
                if (!_isDemoVersion.HasValue)
                    return null;
                if (_profilFormToleranzRowItems.Any())
                    _profilFormToleranzRowItems.Clear();
                CreateProfilFormToleranzRowItems(_profilFormToleranzRowItems);
                return _profilFormToleranzRowItems;
            }
        }

        public OptimizedObservableCollection<ItemMaszbereicheRowViewModel> ZylindrischeTolZonenRowItems
        {
            get
            {
                if (!_isDemoVersion.HasValue)
                    return null;
                if (_zylindrischeTolZonenRowItems.Any())
                    _zylindrischeTolZonenRowItems.Clear();
                CreateZylindrTolZonenRowItems(_zylindrischeTolZonenRowItems);
                return _zylindrischeTolZonenRowItems;
            }
        }

        private void CreateGrenzabmaszRowItems(OptimizedObservableCollection<ItemMaszbereicheRowViewModel> grenzabmaszeRowItems)
        {
            var allTols = GuiManagerDinIso.Instance.GetGrenzabmaszToleranzen();

            // Entries of group TG9 with MaszKontext NichtWerkzeugGebunden are left out of this
            // table; entries without a group never match because of the ?. operator.
            var maßtoleranzen = allTols.Where(m => m.ToleranzGruppen?.Designation == "TG9" && m.MaszKontext == (int)ETypeOfMaszKontext.NichtWerkzeugGebunden).ToList();
            // Except compares the entries by their default equality and also removes duplicates
            // from the result.
            var restTols = allTols.Except(maßtoleranzen).ToList();
            var restGroups = restTols.GroupBy(m => m.ToleranzGruppen).ToList();
            int count = 0;
            foreach (var tolGroup in restGroups)
            {
                // Entries with a null MaszKontext are dropped, and each group yields one row per
                // distinct MaszKontext.
                var maszKontextGroups = tolGroup.Where(m => m.MaszKontext != null).GroupBy(m => m.MaszKontext).ToList();
                foreach (var maszKontextGroup in maszKontextGroups)
                {
                    var ItemRow = new ItemMaszbereicheRowViewModel();
                    ItemRow.ToleranzWerte.AddRange(maszKontextGroup.Select(x => x.Wert));
                    ItemRow.MaszKontext = (ETypeOfMaszKontext)maszKontextGroup.Key;
                    ItemRow.ToleranzGruppe = tolGroup.Key;
                    ItemRow.ToleranzKontext = ETypeOfToleranzKontext.Normal;
                    // In demo mode, usability alternates by group position, not by row: with
                    // groups A, B and C, all rows of A and C are usable and all rows of B are not.
                    // A null demo state makes every row unusable.
                    ItemRow.Nutzbar = _isDemoVersion == false || _isDemoVersion == true && count % 2 == 0;
                    grenzabmaszeRowItems.Add(ItemRow);
                }
                // Incremented after the inner loop so that all rows of one group share the same
                // count.
                count++;
            }
        }

        private void CreateProfilFormToleranzRowItems(OptimizedObservableCollection<ItemMaszbereicheRowViewModel> profilFormToleranzRowItems)
        {
            // One row per tolerance group without any MaszKontext split, so MaszKontext is never
            // set on these rows.
            var profilFormGroups = GuiManagerDinIso.Instance.GetProfilFormToleranzen().GroupBy(m => m.ToleranzGruppen).ToList();
            int count = 0;
            foreach (var tolGroup in profilFormGroups)
            {
                var tols = tolGroup.ToList();
                var ItemRow = new ItemMaszbereicheRowViewModel();
                ItemRow.ToleranzWerte.AddRange(tols.Select(x => x.Wert));
                ItemRow.ToleranzGruppe = tolGroup.Key;
                ItemRow.ToleranzKontext = ETypeOfToleranzKontext.Profil_Form;
                // Each group yields a single row here, so the even/odd alternation applies row by
                // row.
                ItemRow.Nutzbar = _isDemoVersion == false || _isDemoVersion == true && count % 2 == 0;
                profilFormToleranzRowItems.Add(ItemRow);
                count++;
            }
        }

        private void CreateZylindrTolZonenRowItems(OptimizedObservableCollection<ItemMaszbereicheRowViewModel> zylindrischeTolZonenRowItems)
        {
            var allTols = GuiManagerDinIso.Instance.GetZylindrischeTolZonenToleranzen();

            // Applies the same TG9 exclusion and grouping as the limit-deviation table.
            var maßtoleranzen = allTols.Where(m => m.ToleranzGruppen?.Designation == "TG9" && m.MaszKontext == (int)ETypeOfMaszKontext.NichtWerkzeugGebunden).ToList();
            var restTols = allTols.Except(maßtoleranzen).ToList();
            var restGroups = restTols.GroupBy(m => m.ToleranzGruppen).ToList();
            int count = 0;
            foreach (var tolGroup in restGroups)
            {
                var maszKontextGroups = tolGroup.Where(m => m.MaszKontext != null).GroupBy(m => m.MaszKontext).ToList();
                foreach (var maszKontextGroup in maszKontextGroups)
                {
                    var ItemRow = new ItemMaszbereicheRowViewModel();
                    ItemRow.ToleranzWerte.AddRange(maszKontextGroup.Select(x => x.Wert));
                    ItemRow.MaszKontext = (ETypeOfMaszKontext)maszKontextGroup.Key;
                    ItemRow.ToleranzGruppe = tolGroup.Key;
                    ItemRow.Nutzbar = _isDemoVersion == false || _isDemoVersion == true && count % 2 == 0;
                    ItemRow.ToleranzKontext = ETypeOfToleranzKontext.Zylindrisch_Tol_Zonen;

                    zylindrischeTolZonenRowItems.Add(ItemRow);
                }
                count++;
            }
        }

        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            // A missing FullVersion is treated as a demo: GetValueOrDefault yields false, so
            // IsDemoVersion becomes true.
            IsDemoVersion = !payload.FullVersion.GetValueOrDefault();
            // These notifications make views call the getters again, which rebuild the rows with
            // Nutzbar computed from the new demo state.
            NotifyPropertyChanged(m => ProfilFormToleranzRowItems);
            NotifyPropertyChanged(m => GrenzabmaszeRowItems);
            NotifyPropertyChanged(m => ZylindrischeTolZonenRowItems);
        }
    }
}
