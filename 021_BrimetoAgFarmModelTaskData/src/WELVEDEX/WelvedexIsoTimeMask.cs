/*
 * After base parsing, empties Start when the repository reports task controller version "1.6.9"
 * and Start is non-null; in every other case the parsed value stays.
 */
using Brimeto.Ag.FarmModel.TaskData;

namespace Brimeto.Ag.FarmModel.TaskData.WELVEDEX
{
    internal class WelvedexIsoTimeMask : IsoTimeMask
    {
        protected override void ReadAttributes(System.Xml.Linq.XElement element)
        {
            base.ReadAttributes(element);

            // 1.6.9 had the start attribute as "none", which we ignore.
            if (TaskDataHelper.IsoRepository.TaskControllerVersion == "1.6.9" && Start != null)
            {
                Start = "";
            }
        }
    }
}
