/*
 * Gives strongly typed access to string resources embedded in this assembly under the base name
 * RallaRia.CommonDataFramework.AdaptMapper.Resources. The resource manager is created on first
 * access and then cached. Each string property reads through it, passing the Culture override.
 * When that override is null, the lookup follows the current UI culture.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper

{
    using System.Reflection;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

    public class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// This stays null until Culture is set, so lookups follow the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]

        internal static global::System.Resources.ResourceManager ResourceManager
        {

            get
            {
                // There is no lock, so concurrent first reads may each build a manager. The last
                // assignment is the one kept.
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RallaRia.CommonDataFramework.AdaptMapper.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]

        internal static global::System.Globalization.CultureInfo Culture
        {

            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }


        /// <summary>
        /// This one is public, unlike the other resource strings, so code outside the assembly can
        /// read it.
        /// </summary>
        public static string OutOfBoxCrops
        {

            get
            {
                // GetString returns null when no resource with this name exists.
                return ResourceManager.GetString("OutOfBoxCrops", resourceCulture);
            }
        }


        internal static string OutOfBoxImplementTypes
        {

            get
            {
                return ResourceManager.GetString("OutOfBoxImplementTypes", resourceCulture);
            }
        }


        internal static string OutOfBoxMachineTypes
        {

            get
            {
                return ResourceManager.GetString("OutOfBoxMachineTypes", resourceCulture);
            }
        }


        internal static string OutOfBoxProductTypes
        {

            get
            {
                return ResourceManager.GetString("OutOfBoxProductTypes", resourceCulture);
            }
        }
    }
}
