/// <summary>
/// Whether the player has signed in to the games service.
/// </summary>
public class GoogleLogin {

	public static bool isLogin;
}
