/*
 * Carries one account's id, name, hospital, department, token and telephone as settable
 * properties, with no validation or behaviour.
 */
namespace ServerModel
{
    public class AccountModel
    {
        public int id { get; set; }
        public string name { get; set; }
        public string hospital { get; set; }
        public string department { get; set; }
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public string token { get; set; }
        public string telephone { get; set; }
    }
}
