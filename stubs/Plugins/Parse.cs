// Stand-in for the Parse client (the game's server): an object's fields and their saved copy on
// the "server", kept in memory, and the signed-in user.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		Dictionary<string, object> fields = new Dictionary<string, object>();

		/// <summary>The server's copy of the fields, as of the last save.</summary>
		public Dictionary<string, object> saved = new Dictionary<string, object>();

		public object this[string key]
		{
			get { return fields[key]; }
			set { fields[key] = value; }
		}

		public Task SaveAsync()
		{
			saved = new Dictionary<string, object>(fields);
			return Task.CompletedTask;
		}
	}

	public class ParseUser : ParseObject
	{
		public static ParseUser CurrentUser { get; private set; }

		public static Task<ParseUser> LogInAsync(string username, string password)
		{
			CurrentUser = new ParseUser();
			CurrentUser["username"] = username;
			return Task.FromResult(CurrentUser);
		}
	}
}
