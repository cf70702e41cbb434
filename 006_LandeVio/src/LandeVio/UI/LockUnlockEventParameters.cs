/*
 * Carries the password for the table lock and unlock events. The private setter means the value is
 * fixed once the constructor assigns it.
 */
using LandeVio.Core;
 

namespace LandeVio.UI
{
    public sealed class LockUnlockEventParameters
    {
        private string password;
        public LockUnlockEventParameters(string password)
        {
            this.Password = password;                             
        }

        public string Password
        {
            get { return password; }
            private set { password = value; }
        }
    }
}
