using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvibex.Common.Provider
{
    public class DependendPropertiesProviderBase : IDependendPropertiesProvider
    {
        /// <summary>
        /// Für Anzeigezwecke (TextBox-Hinweise)
        /// </summary>
        public System.Action<System.Collections.Generic.List<string>> OnHinweise { get; set; }

        /// <summary>
        /// Hinweise
        /// </summary>
        List<KeyValuePairExt<System.DateTime, string>> _notes = new List<KeyValuePairExt<System.DateTime, string>>();

        /// <summary>
        /// Returns the live list, not a copy; callers that modify it bypass OnHinweise.
        /// </summary>
        public List<KeyValuePairExt<System.DateTime, string>> Notes
        {
            get
            {
                return _notes;
            }
        }

        /// <summary>
        /// wenn wahr, dann wird es aktiv überwacht
        /// </summary>
        bool _isEnabled = false;
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }
        public void ClearList()
        {
            _notes.Clear();
            if (OnHinweise != null)
            {
                // Null, not an empty list, signals the UI that all hints are cleared; handlers
                // must accept null.
                OnHinweise(null);
            }
        }

        /// <param name="clearList">wenn wahr, dann die Liste leeren und OnHinweise aufrufen</param>
        public void EnablePropertyChangedEvents(bool enableIt, bool clearList = true)
        {
            _isEnabled = enableIt;
            // With clearList false, toggling watching keeps existing notes and does not notify the
            // UI.
            if (clearList)
            {
                _notes.Clear();
                if (OnHinweise != null)
                {
                    OnHinweise(null);
                }
            }
        }

        /// <summary>
        /// ACHTUNG: in der Ableitung einfach überschreiben
        /// </summary>
        public virtual void PropertyChanged(object sender, string propertyName)
        {
            //abstract eigentlich
        }

        protected void InsertOrUpdateNote(DateTime updated, string note, bool alwaysInsert)
        {
            if (alwaysInsert)
            {
                // Inserts without checking for an existing note with the same text, so duplicates
                // are allowed here.
                _notes.Add(new KeyValuePairExt<DateTime, string>(updated, note));
                return;
            }
            // SingleOrDefault throws InvalidOperationException if two notes share this text, which
            // can happen after alwaysInsert calls; keep one note per text when mixing both modes.
            KeyValuePairExt<DateTime, string> entry = _notes.SingleOrDefault(m => m.Value == note);
            if (entry == null)
            {
                entry = new KeyValuePairExt<DateTime, string>(updated, note);
                _notes.Add(entry);
                return;
            }
            // Only the timestamp is refreshed in place, so the note keeps its position in the list
            // and no duplicate is added.
            entry.Key = updated;
        }
    }

    public interface IDependendPropertiesProvider
    {
        System.Action<List<string>> OnHinweise { get; set; }

        /// <param name="clearList">wenn wahr, dann die Liste leeren und OnHinweise aufrufen</param>
        void EnablePropertyChangedEvents(bool enableIt, bool clearList = true);

        /// <summary>
        /// ACHTUNG: in der Ableitung einfach überschreiben
        /// </summary>
        void PropertyChanged(object sender, string propertyName);
        void ClearList();
    }

}
