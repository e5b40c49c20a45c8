/*
 * Builds the SQLite schema for the app. Initialize drops every user table and then rebuilds, while
 * CheckInitialize rebuilds only when the SysDataEvent table is missing. SetupDatabase creates the
 * caller's types, the fixed model and sync tables, and the local views on a sync database, all
 * between one BeginTransaction and Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using CalraTro.Models;
using Mitevex.Core.DatabaseViews;

namespace CalraTro
{
    public static class DatabaseInitializer
    {
        public static void Initialize(IDatabase db, IEnumerable<Type> types)
        {
            CleanupDatabase(db);

            SetupDatabase(db, types);
        }

        public static void CheckInitialize(IDatabase db,
                                           IEnumerable<Type> types)
        {
            // SysDataEvent stands for the whole schema because it is created in the same
            // transaction as every other table. If it already exists, setup is skipped entirely,
            // so types added to the list later are not created here.
            var info = db.Query<TableInfo>("select * from sqlite_master where type = 'table' and name = 'SysDataEvent'");

            if (!info.Any())
            {
                SetupDatabase(db, types);
            }
        }

        private static void SetupDatabase(IDatabase db, IEnumerable<Type> types)
        {
            using (var syncDb = db.GetSyncDatabase ()) {
                syncDb.BeginTransaction ();

                // The caller's types are created first, then the fixed tables below.
                foreach (var item in types)
                {
                    syncDb.CreateTable (item);
                }

                syncDb.CreateTable<GpsLocation>();
                syncDb.CreateTable<DBPatch>();
                syncDb.CreateTable<DBVersion> ();
                syncDb.CreateTable<ApplicationSettings>();
                syncDb.CreateTable<GridSettings>();

                // Geo boundaries for a field
                syncDb.CreateTable<FieldGeoBoundaryFeature>();

                // This needs to be here because migration tables need to be
                // created and these are the sync tables
                syncDb.CreateTable<SysDataEvent>();
                syncDb.CreateTable<SysFileEvent>();
                syncDb.CreateTable<SysSyncPoint>();

                // Local views
                syncDb.Execute(FarmBinCurrentInventoryView.ViewCreateString);
                syncDb.Execute(FarmContractCurrentDeliveredView.ViewCreateString);
                syncDb.Execute(CompanyFarmFertilizerView.ViewCreateString);
                syncDb.Execute(CompanyFarmPesticideView.ViewCreateString);

                syncDb.Commit ();
            }
        }

        private static void CleanupDatabase(IDatabase db)
        {
            // The pattern excludes SQLite's internal tables, such as sqlite_sequence, which cannot
            // be dropped.
            var tables = db.Query<TableInfo>("select * from sqlite_master where type = 'table' and name not like 'sqlite%'");

            using (var syncDb = db.GetSyncDatabase ()) {

                syncDb.BeginTransaction ();

                foreach (var table in tables.OrderBy(x => x.name))
                {
                    // Embedded double quotes are doubled so the name stays a single quoted
                    // identifier. For example, a"b becomes "a""b".
                    syncDb.Execute(string.Format("drop table \"{0}\"", (table.name ?? string.Empty).Replace("\"", "\"\"")));
                }

                syncDb.Commit ();
            }
        }
    }
}
