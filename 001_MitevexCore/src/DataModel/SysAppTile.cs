/*
 * Decides which tiles a farm shows and in what order. TileResource fixes the set of tile ids and
 * marks some of them as modules with a code. GetTilesByFarmId reads the farm's saved tiles from
 * the system database and appends an unsaved active tile for each missing id. It then sorts by
 * Index and drops module tiles the farm cannot access according to ModuleAccessView. Save compares
 * a reordered list with that result and writes every tile when an id or Active flag differs.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public static class TileResource
    {
        public const int Fields = 1;
        public const int Bins = 2;
        public const int Contracts = 3;
        public const int CropInputs = 4;
        public const int Commodities = 5;
        public const int FarmMap = 6;
        public const int FarmReports = 7;
        public const int FarmContact = 8;
        public const int TimeTracker = 9;
        public const int Setting = 10;
        public const int Fleet = 11;
        public const int CRM = 12;
        public const int Weather = 13;

        /// <summary>
        /// Maps each tile id to a module code, or to null for a plain tile. AllTileResource,
        /// IsModule and GetModuleCode all read this map, and its indexer throws
        /// KeyNotFoundException for an id not added here.
        /// </summary>
        public static Dictionary<int, string> Tiles;

        static TileResource()
        {
            Tiles = new Dictionary<int, string>();
            Tiles.Add(Fields, null);
            Tiles.Add(Bins, null);
            Tiles.Add(Contracts, null);
            Tiles.Add(CropInputs, null);
            Tiles.Add(Commodities, null);
            Tiles.Add(FarmMap, null);
            Tiles.Add(FarmReports, null);
            Tiles.Add(FarmContact, null);
            Tiles.Add(TimeTracker, "ABSTimeTracker");
            Tiles.Add(Setting, null);
            Tiles.Add(Fleet, null);
            Tiles.Add(CRM, null);
            Tiles.Add(Weather, "ABSPremiumWeather");
        }

        public static List<int> AllTileResource()
        {
            return Tiles.Keys.ToList();
        }

        public static bool IsModule(int tileResourceId)
        {
            return Tiles[tileResourceId] != null;
        }

        public static string GetModuleCode(int tileResourceId)
        {
            return Tiles[tileResourceId];
        }
    }

    public class SysAppTile : ISystemModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int TileResourceId { get; set; }
        public int FarmId { get; set; }
        public int Index { get; set; }
        public bool Active { get; set; }

        public static List<SysAppTile> GetTilesByFarmId(int farmId, int cmpId)
        {
            var tiles = Database.SystemInstance.Query<SysAppTile>("select * from SysAppTile where FarmId = ?", new object[] { farmId }).ToList();
            // Tiles missing for the farm are filled in only in memory. The new objects keep Id 0
            // and are not inserted here, so they reach the database only through Save.
            if (tiles.Count != TileResource.AllTileResource().Count)
            {
                var exitingTiles = tiles.Select(x => x.TileResourceId).ToList();
                var AllTiles = TileResource.AllTileResource();
                for (int i = 0; i < AllTiles.Count; i++)
                {
                    if (!exitingTiles.Contains(AllTiles[i]))
                    {
                        // Index is the id's position in the list AllTileResource returns, which
                        // places a new tile among the saved ones by that position.
                        var tile = new SysAppTile { TileResourceId = AllTiles[i], FarmId = farmId, Active = true, Index = i };
                        tiles.Add(tile);
                    }
                }

                tiles = tiles.OrderBy(x => x.Index).ToList();
                tiles = CheckModuleAceessResource(tiles, farmId, cmpId);
                return tiles;
            }
            else
            {
                tiles = tiles.OrderBy(x => x.Index).ToList();
                tiles = CheckModuleAceessResource(tiles, farmId, cmpId);
                return tiles;
            }
        }

        /// <summary>
        /// Loops over a copy so that tiles can be removed from items during the loop. Plain tiles
        /// are kept without an access check, and the same list object is returned.
        /// </summary>
        private static List<SysAppTile> CheckModuleAceessResource(List<SysAppTile> items, int farmId, int cmpId)
        {
            foreach (var tileItem in items.ToList())
            {
                if (TileResource.IsModule(tileItem.TileResourceId))
                {
                    if (!ModuleAccessView.CheckFarmAccess(TileResource.GetModuleCode(tileItem.TileResourceId), farmId, cmpId))
                    {
                        items.Remove(tileItem);
                    }
                }
            }
            return items;
        }

        private void Update()
        {
            Database.SystemInstance.Update(this);
        }

        private void Insert()
        {
            Database.SystemInstance.Insert(this);
        }

        /// <summary>
        /// The given list is compared position by position with the current tiles. If the counts
        /// differ, nothing is written. If they match but any id or Active flag differs, every tile
        /// is renumbered from 0 and saved.
        /// </summary>
        public static void Save(List<SysAppTile> tiles, int FarmId, int cmpId)
        {
            List<SysAppTile> exitingTiles = GetTilesByFarmId(FarmId, cmpId);
            bool changed = false;
            if (exitingTiles.Count == tiles.Count)
            {
                for (int i = 0; i < exitingTiles.Count; i++)
                {
                    if (exitingTiles[i].TileResourceId != tiles[i].TileResourceId || exitingTiles[i].Active != tiles[i].Active)
                    {
                        changed = true;
                        break;
                    }
                }

                if (changed)
                {
                    for (int i = 0; i < tiles.Count; i++)
                    {
                        tiles[i].Index = i;
                        // Id 0 marks a tile not yet stored, because the AutoIncrement key is
                        // assigned on insert. Any other tile is updated in place.
                        if (tiles[i].Id == 0)
                        {
                            tiles[i].Insert();
                        }
                        else
                        {
                            tiles[i].Update();
                        }
                    }
                }
            }
        }
    }
}
