/*
 * Checks two helpers of the common library. Update information counts as valid only while its
 * fields are filled, and a blank version is enough to fail it. The note list that
 * dependent-property providers keep updates a note with the same text in place, adds a copy only
 * on request, and reports null through OnHinweise when cleared.
 */
using System;
using System.Collections.Generic;
using Telvibex.Common.App.Dto;
using Telvibex.Common.Provider;
using Xunit;

namespace TaldeVan.Tests.Common
{
    public class CommonLibraryTests
    {
        [Fact]
        public void UpdateInfo_IsValidOnlyWithAllFields()
        {
            var info = new UpdateInfo { SoftwareName = "TaldeVan", ReleaseVersion = "2.1.0", ReleaseDate = new DateTime(2026, 12, 1), ZipFileExists = true };
            Assert.True(info.ValidForUpdate());

            // A single space already makes the info invalid, so whitespace counts as a missing
            // version.
            info.ReleaseVersion = " ";
            Assert.False(info.ValidForUpdate());
        }

        /// <summary>
        /// Opens the protected InsertOrUpdateNote to the test through a public method.
        /// </summary>
        class NotesProvider : DependendPropertiesProviderBase
        {
            public void Note(DateTime updated, string note, bool alwaysInsert) => InsertOrUpdateNote(updated, note, alwaysInsert);
        }

        [Fact]
        public void DependendProperties_UpdateANoteInPlace_InsertOnRequest_AndClearWithNull()
        {
            var provider = new NotesProvider();
            // Starts with one empty list, so index 1 receives the first value handed to
            // OnHinweise; the clear step expects that value to be null.
            var notified = new List<List<string>> { new List<string>() };
            provider.OnHinweise = notified.Add;
            var first = new DateTime(2026, 1, 1);
            var later = first.AddHours(1);

            provider.Note(first, "Maß geändert", false);
            provider.Note(first, "Gruppe geändert", false);
            // Same text as the first note but a later time: the note keeps its place and takes the
            // new time, so two notes remain.
            provider.Note(later, "Maß geändert", false);

            Assert.Equal(new[] { "Maß geändert", "Gruppe geändert" }, provider.Notes.ConvertAll(m => m.Value));
            Assert.Equal(later, provider.Notes[0].Key);

            // With alwaysInsert the same text is added again, giving three notes.
            provider.Note(later, "Maß geändert", true);
            Assert.Equal(3, provider.Notes.Count);

            provider.ClearList();
            Assert.Empty(provider.Notes);
            Assert.Null(notified[1]);
        }
    }
}
