/*
 * Holds two static string keys, each set to the same text as its field name.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper

{
    public class ContextItemCodes
    {
        public static string WorkingFunctionId = "WorkingFunctionId";
        public static string IsSetupOrDoc = "IsSetupOrDoc";

        public ContextItemCodes()
        {
        }
    }
}
