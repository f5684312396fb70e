/// <summary>
/// Registration status shared with the registration screen: RegisterEmails reads these flags and
/// the status text each frame.
/// </summary>
public static class AS_Login {

	/// <summary>
	/// Set when the send failed; the screen then counts down to the main screen without a
	/// registration.
	/// </summary>
	public static bool Reset;

	public static bool RegisterComplete;

	/// <summary>
	/// Status text shown on the registration screen.
	/// </summary>
	public static string SendErro = string.Empty;

	public static void RestartErrorSetings() {

		Reset				= false;
		RegisterComplete	= false;
		SendErro			= string.Empty;
	}
}
