/*
 * Turns a card at a given path into a browsable tree of CardModelItem nodes and later resolves any
 * node back into a detail object. GetCardModelItems loads the card through the card model factory
 * and builds a LogFile node for each log file. Each LogFile node gets five children: a session
 * context node and value, lat/lon pair, lat/lon and status stream nodes. The four stream nodes
 * hold one leaf per working data, rank, GPS unit or consolidated working state. GetDetails reloads
 * the card from the node's Path and dispatches on its Type string to the matching factory. The
 * Type, Id and Name values written by the builders must match the values GetDetails looks them up
 * by.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw
{
    public class RawDataConverter : IRawDataConverter
    {
        private readonly ICardModelFactory _cardModelFactory;
        private readonly IValueStreamFactory _valueStreamFactory;
        private readonly ILatLonPairStreamFactory _latLonPairStreamFactory;
        private readonly ILatLonStreamFactory _latLonStreamFactory;
        private readonly IStatusStreamFactory _statusStreamFactory;

        /// <summary>
        /// Wires the concrete factory for each role; the other constructor takes any
        /// implementations in the same order.
        /// </summary>
        public RawDataConverter() : this(new CardModelFactory(), new ValueStreamFactory(), new LatLonPairStreamFactory(), new LatLonStreamFactory(), new StatusStreamFactory())
        {

        }

        public RawDataConverter(ICardModelFactory cardModelFactory, IValueStreamFactory valueStreamFactory, ILatLonPairStreamFactory latLonPairStreamFactory, ILatLonStreamFactory latLonStreamFactory, IStatusStreamFactory statusStreamFactory)
        {
            _cardModelFactory = cardModelFactory;
            _valueStreamFactory = valueStreamFactory;
            _latLonPairStreamFactory = latLonPairStreamFactory;
            _latLonStreamFactory = latLonStreamFactory;
            _statusStreamFactory = statusStreamFactory;
        }

        /// <summary>
        /// Loads the card once and maps each log file, in the model's order, to a LogFile node; an
        /// empty log file list gives an empty result.
        /// </summary>
        public List<CardModelItem> GetCardModelItems(string cardPath)
        {
            return _cardModelFactory.Create(cardPath).LogFiles.Select(x => CreateLogFileItem(x, cardPath)).ToList();
        }

        public object GetDetails(CardModelItem cardModelItem)
        {
            // The card is loaded again from the node's Path on every call, so nothing from
            // GetCardModelItems is cached and a node only needs Type, Path, Id and Name to be
            // resolved.
            var cardModel = _cardModelFactory.Create(cardModelItem.Path);
            object result = null;
            
            // These checks are independent ifs rather than an else chain; Type holds a single
            // string, so at most one branch assigns result, and an unknown Type returns null.
            if (cardModelItem.Type == "LogFile")
            {
                // LogFile nodes carry the file name in Name, not Id; SingleOrDefault gives null
                // when no log file matches and throws when two log files share a file name.
                result = cardModel.LogFiles.SingleOrDefault(l => Path.GetFileName(l.LogFilePath) == cardModelItem.Name);
            }

            if (cardModelItem.Type == "ProtoSessionContext")
            {
                // Session context nodes carry the session guid in Id, so the match is on
                // session_guid; two log files with the same guid make SingleOrDefault throw.
                result =
                    cardModel.LogFiles.Select(x => x.SessionContext).SingleOrDefault(
                        y => y.session_guid == cardModelItem.Id);
            }

            // Stream and leaf nodes carry the log file name in Id. This lookup runs for every
            // Type, so duplicate file names throw even for LogFile requests, while for LogFile
            // nodes (no Id) and session context nodes (guid in Id) it normally finds nothing.
            var logFile = cardModel.LogFiles.SingleOrDefault(x => Path.GetFileName(x.LogFilePath) == cardModelItem.Id);
            // Stream nodes are passed whole to their factory, while the leaf types below pass only
            // Name, the id string set by their builder.
            if (cardModelItem.Type == "ValueStream" && logFile != null)
            {
                result = _valueStreamFactory.GetValueStreamDetails(logFile, cardModelItem);
            }

            if (cardModelItem.Type == "LatLonPairStream" && logFile != null)
            {
                result = _latLonPairStreamFactory.GetLatLonPairStreamDetails(logFile, cardModelItem);
            }

            if (cardModelItem.Type == "LatLonStream" && logFile != null)
            {
                result = _latLonStreamFactory.GetLatLonStreamDetails(logFile, cardModelItem);
            }

            if (cardModelItem.Type == "StatusStream" && logFile != null)
            {
               result = _statusStreamFactory.GetStatusStreamDetails(logFile, cardModelItem);
            }

            // Name holds data_id as text; for example, a data_id of 7 arrives here as "7".
            if (cardModelItem.Type == "WorkingData" && logFile != null)
            {
                result = _valueStreamFactory.GetWorkingDataDetails(logFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "Rank" && logFile != null)
            {
                result = _latLonPairStreamFactory.GetRankDetails(logFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "GpsUnit" && logFile != null)
            {
                result = _latLonStreamFactory.GetGpsUnitDetails(logFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "ConsolidatedWorkingState" && logFile != null)
            {
               result = _statusStreamFactory.GetConsolidatedWorkingStateDetails(logFile, cardModelItem.Name);
            }

            return result;
        }

        private CardModelItem CreateLogFileItem(ILogFile logFile, string cardPath)
        {
            // Every node gets the card path so GetDetails can reload the card from any of them.
            var item = new CardModelItem
            {
                Name = Path.GetFileName(logFile.LogFilePath),
                Type = "LogFile",
                Path = cardPath,
                Children = new List<CardModelItem>()
            };

            item.Children.Add(CreateProtoSessionContextItem(logFile, cardPath));
            item.Children.Add(CreateValueStreamItem(logFile, cardPath));
            item.Children.Add(CreateLatLonPairStreamItem(logFile, cardPath));
            item.Children.Add(CreateLatLonStreamItem(logFile, cardPath));
            item.Children.Add(CreateStatusStreamItem(logFile, cardPath));

            return item;
        }

        private CardModelItem CreateProtoSessionContextItem(ILogFile logFile, string cardPath)
        {
            // This node has no Name and no children; the session guid in Id is the only key
            // GetDetails uses for it.
            var item = new CardModelItem
            {
                Type = "ProtoSessionContext",
                Id = logFile.SessionContext.session_guid,
                Path = cardPath
            };

            return item;
        }

        private CardModelItem CreateValueStreamItem(ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem
            {
                Type = "ValueStream",
                Id = Path.GetFileName(logFile.LogFilePath),
                Path = cardPath,
                Children =
                logFile.SessionContext.GetWorkingFunctions()
                .SelectMany(x => x.data)
                .Select(x => CreateWorkingDataItem(x, logFile, cardPath))
                .ToList()
            };

            return item;
        }

        private CardModelItem CreateStatusStreamItem(ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem
            {
                Type = "StatusStream",
                Id = Path.GetFileName(logFile.LogFilePath),
                Path = cardPath,
                Children =
                    logFile.SessionContext
                        .GetWorkingFunctions()
                        .SelectMany(x => x.consolidated_working_states)
                        .Select(x => CreateConsolidatedWorkingStateItem(x, logFile, cardPath))
                        .ToList()
            };

            return item;
        }

        private CardModelItem CreateConsolidatedWorkingStateItem(ProtoConsolidatedWorkingState protoConsolidatedWorkingState, ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem
            {
                Type = "ConsolidatedWorkingState",
                Id = Path.GetFileName(logFile.LogFilePath),
                Name = protoConsolidatedWorkingState.consolidated_working_state_id.ToString(),
                Path = cardPath
            };

            return item;
        }

        private CardModelItem CreateWorkingDataItem(ProtoWorkingData workingData, ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem
            {
                Type = "WorkingData",
                Id = Path.GetFileName(logFile.LogFilePath),
                Name = workingData.data_id.ToString(),
                Path = cardPath
            };

            return item;
        }

        private static CardModelItem CreateLatLonPairStreamItem(ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem();
            item.Type = "LatLonPairStream";
            item.Id = Path.GetFileName(logFile.LogFilePath);
            item.Path = cardPath;
            // Ranks from all working functions are flattened into one Rank leaf each.
            item.Children =
                logFile.SessionContext.GetWorkingFunctions()
                    .SelectMany(x => x.ranks)
                    .Select(x => CreateRankItem(x, logFile, cardPath))
                    .ToList();

            return item;
        }

        private static CardModelItem CreateRankItem(ProtoRank protoRank, ILogFile streamLogFile, string cardPath)
        {
            var item = new CardModelItem();
            item.Type = "Rank";
            item.Name = protoRank.rank_id.ToString();
            item.Id = Path.GetFileName(streamLogFile.LogFilePath);
            item.Path = cardPath;

            return item;
        }

        private static CardModelItem CreateLatLonStreamItem(ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem();
            item.Type = "LatLonStream";
            item.Id = Path.GetFileName(logFile.LogFilePath);
            item.Path = cardPath;
            // GPS units come from the equipment model rather than from the working functions used
            // by the other streams.
            item.Children =
                logFile.SessionContext.equipment_model.gps_units.Select(
                    x => CreateGpsUnit(x, logFile, cardPath)).ToList();

            return item;
        }

        private static CardModelItem CreateGpsUnit(ProtoGPS protoGps, ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem();
            item.Type = "GpsUnit";
            item.Name = protoGps.id.ToString();
            item.Id = Path.GetFileName(logFile.LogFilePath);
            item.Path = cardPath;

            return item;
        }
    }
}
