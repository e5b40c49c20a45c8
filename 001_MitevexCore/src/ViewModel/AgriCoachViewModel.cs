using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// The agri coach (advisor) behind a login.
    /// </summary>
    public class AgriCoachViewModel
    {
        /// <summary>
        /// The coach id that the resource access rows give the login, or 0 when the login is not a
        /// coach.
        /// </summary>
        public static int GetAgriCoachIdByLoginId(int loginId)
        {
            return Database.Instance.ExecuteScalar<int>("Select ifnull(max(agc_id), 0) from ResourceAccessView where login_id = ?", loginId);
        }
    }
}
