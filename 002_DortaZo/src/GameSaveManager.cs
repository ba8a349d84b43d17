/// <summary>
/// Game save manager.
/// </summary>
public static class GameSaveManager
{
		/// <summary>
		/// The account.
		/// </summary>
		public static string Account = "Account";

		/// <summary>
		/// The camera change.
		/// </summary>
		public static string ChangeCamera = "ChangeCamera";
}
