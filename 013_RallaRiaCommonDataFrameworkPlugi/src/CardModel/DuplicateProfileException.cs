/*
 * Reports a profile name that already exists, keeping the name for callers and putting it into the
 * message.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    using System;

    public class DuplicateProfileException : Exception
    {
        public string ProfileName { get; private set; }

        public DuplicateProfileException(string profileName) : base(string.Format("Profile {0} already exists.", profileName))
        {
            ProfileName = profileName;
        }
    }
}
