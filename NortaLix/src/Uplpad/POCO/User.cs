/*
 * Plain data holder for a user record with six string properties, each publicly readable and
 * writable.
 */
namespace NortaLix.Uplpad.POCO
{
    /// <summary>
    /// There is no constructor or validation, so every property stays null until it is assigned.
    /// </summary>
    public class User
    {
        public string id { get; set; }
        public string name { get; set; }
        public string hospital { get; set; }
        public string department { get; set; }
        public string token { get; set; }
        public string telephone { get; set; }
    }
}
