/*
 * An Entity Framework context over an SQLite database opened with SQLCipher encryption. Its
 * connection string is the TaldeVanStammdaten entry from the application config, with the static
 * CipherPassword and CipherLicenceKey appended. These statics and LoggingService are shared by
 * every instance, so they must be set before the first context is created. Each instance owns its
 * connection and disposes it with itself. Proxy creation and lazy loading are off, so queries
 * return plain objects whose related data appear only where an Include asks for them.
 */
using System;
using System.Data.Common;
using System.Configuration;
using System.Data.Entity;
using Devart.Data.SQLite;
using Telvibex.LoggingService;
using TaldeVan.DataModel.Core;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace TaldeVan.DataService.Net48
{
    public class Net48DbContextPt : DbContext
    {
        static private string cipherLicenceKey;
        static private string cipherPassword;
        public static string CipherLicenceKey
        {
            get => cipherLicenceKey;
            set => cipherLicenceKey = value;
        }

        public static string CipherPassword
        {
            get => cipherPassword;
            set => cipherPassword = value;
        }

        /// <summary>
        /// BuildConnection is static because it runs while the base constructor's arguments are
        /// being evaluated, before this instance exists.
        /// </summary>
        public Net48DbContextPt() : base(existingConnection: BuildConnection(), contextOwnsConnection: true)
        {
            Configuration.ProxyCreationEnabled = false;
            Configuration.LazyLoadingEnabled = false;
        }

        private static SQLiteConnection BuildConnection()
        {
            try
            {
                string connstring =
                    ConfigurationManager.ConnectionStrings["TaldeVanStammdaten"].ConnectionString;
                // For example, a configured "Data Source=x.db" becomes "Data
                // Source=x.db;Encryption=SQLCipher;password=", then CipherPassword, then
                // ";Encryption License Key=", then CipherLicenceKey.
                return new SQLiteConnection(connstring + ";Encryption=SQLCipher;password=" + cipherPassword + ";Encryption License Key=" + cipherLicenceKey);
            }
            catch (Exception ex)
            {
                LoggingService?.Error(typeof(Net48DbContextPt), "Error building connection: " + ex.Message);
                // A missing config entry or a connection that cannot be built reaches the caller
                // as it is, not as a null connection for the base constructor.
                throw;
            }
        }

        public DbSet<FormStoffe> FormStoffe { get; set; }

        public DbSet<Klimadaten> KlimaDaten { get; set; }

        public DbSet<Maszbereiche> MaszBereiche { get; set; }

        public DbSet<SystemConfigurations> SystemConfigurations { get; set; }

        public DbSet<Toleranzen> Toleranzen { get; set; }

        public DbSet<ToleranzGruppen> ToleranzGruppen { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Entity Framework builds the model once per context type and caches it for the
            // application domain, so these mappings take effect when the first context is used.
            ModelCreatingTaldeVan(modelBuilder);
        }

        public static ILoggingService LoggingService { get; set; }
        
        private void ModelCreatingTaldeVan(DbModelBuilder modelBuilder)
        {
            void SetSubtableMapping<TEntity>(string tableName)
                where TEntity : class =>  modelBuilder.Entity<TEntity>().ToTable(tableName);

            try
            {
                // With this convention removed, tables are not looked up under pluralized names.
                // Each mapping below names its table explicitly, mostly the type name, but
                // StoffEigenschaftswerte maps to StoffEigenschaftsWerte and Maszbereiche maps to
                // MaszBereiche.
                modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

                SetSubtableMapping<Einheiten>(nameof(Einheiten));
                SetSubtableMapping<Fertigungsverfahren>(nameof(Fertigungsverfahren));
                SetSubtableMapping<ZusatzStoffe>(nameof(ZusatzStoffe));

                SetSubtableMapping<Klimadaten>(nameof(Klimadaten));
                // Entity Framework checks these rules on SaveChanges. A Klimadaten whose
                // Bezeichnung or BezeichnungEn is missing or longer than 200 characters is
                // rejected before anything reaches the database.
                modelBuilder.Entity<Klimadaten>()
                    .Property(m => m.Bezeichnung)
                    .IsRequired()
                    .HasMaxLength(200);
                modelBuilder.Entity<Klimadaten>()
                    .Property(m => m.BezeichnungEn)
                    .IsRequired()
                    .HasMaxLength(200);
                modelBuilder.Entity<Klimadaten>()
                    .Property(m => m.TypeOfKlima).IsRequired();

                SetSubtableMapping<Normen>(nameof(Normen));
                SetSubtableMapping<Polymere>(nameof(Polymere));
                SetSubtableMapping<Stoffeigenschaften>(nameof(Stoffeigenschaften));
                SetSubtableMapping<StoffEigenschaftswerte>("StoffEigenschaftsWerte");
                SetSubtableMapping<ZusatzStoffAnteile>(nameof(ZusatzStoffAnteile));
                SetSubtableMapping<Metalle>(nameof(Metalle));
                SetSubtableMapping<ToleranzGruppen>(nameof(ToleranzGruppen));

                SetSubtableMapping<Maszbereiche>("MaszBereiche");
                SetSubtableMapping<Toleranzen>(nameof(Toleranzen));
                SetSubtableMapping<FormStoffe>(nameof(FormStoffe));
                SetSubtableMapping<VerarbeitungsEigenschaftsWerte>(nameof(VerarbeitungsEigenschaftsWerte));
                SetSubtableMapping<VerarbeitungsEigenschaften>(nameof(VerarbeitungsEigenschaften));

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so model building continues with only
                // the mappings applied before the failure.
                LoggingService?.Error(typeof(Net48DbContextPt), "Error in ModelCreatingTaldeVan: " + ex.Message);
            }
        }

    }
}
