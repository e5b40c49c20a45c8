/*
 * Builds tile-server settings for a task coverage layer. The constructor loads the coverage by
 * task id and sets the attributes that the base class turns into the query string. TaskSensorInfo
 * supplies an optional sensor key sent as "attr", and "l" is always "false".
 */
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.TileServer
{
    public class TaskSensorInfo
    {
        public string Key { get; set; }
        public string Name { get; set; }
    }
    public class CFTaskCoverageTileServerConfig : CFTileServerConfig
    {
        private const string CacheFolderForTaskCoverage = "taskCoverage";

        public Dictionary<string, string> attributes;

        public CFTaskCoverageTileServerConfig(string tileBaseURL, string tileSessionId, string taskCoverageId, TaskSensorInfo sensorInfo)
            : base(tileBaseURL, tileSessionId, TileStrategy.TaskCoverage, CFTileServerConfig.TileInputType.GoogleTileImage)
        {
            var task = new FieldTaskCoverageViewModel();
            task.GetByTaskId(taskCoverageId);
            attributes = new Dictionary<string, string>();
            // The id sent is the loaded task's TaskId, not the argument itself.
            attributes.Add("id", task.TaskId);
            // Without sensor info, no attr entry is added.
            if (sensorInfo != null)
                attributes.Add("attr", sensorInfo.Key);
            attributes.Add("l", "false");
            Attributes = attributes;
        }

        public class TileStrategy
        {
            public static string TaskCoverage = "taskCoverage";
        }
    }
}
