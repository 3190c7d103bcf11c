/*
 * Holds the arguments of a telnet login so FrameworkTelnetClient.ReLogin can repeat it.
 * HasWaitString decides which Login overload is replayed.
 */
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Connects
{
    public class RemoteLoginInformation
    {
        public string Server { get; private set; }

        public string Username { get; private set; }

        public string UsernameWaitString { get; private set; }

        public string Password { get; private set; }

        public string PasswordWaitString { get; private set; }

        public string CommandPrompt { get; private set; }

        /// <summary>
        /// True when either wait string passes IsNotEmpty(false); ReLogin then uses the
        /// six-argument Login.
        /// </summary>
        public bool HasWaitString
        {
            get
            {
                return this.UsernameWaitString.IsNotEmpty(false) || this.PasswordWaitString.IsNotEmpty(false);
            }
        }

        /// <summary>
        /// Stores string.Empty for both wait strings, which is the value HasWaitString then tests.
        /// </summary>
        public RemoteLoginInformation(string server, string username, string password, string commandPrompt) :
            this(server, username, string.Empty, password, string.Empty, commandPrompt)
        {
        }

        public RemoteLoginInformation(string server, string username, string usernameWaitString, string password,
            string passwordWaitString, string commandPrompt)
        {
            this.Server = server;
            this.Username = username;
            this.UsernameWaitString = usernameWaitString;
            this.Password = password;
            this.PasswordWaitString = passwordWaitString;
            this.CommandPrompt = commandPrompt;
        }
    }
}
