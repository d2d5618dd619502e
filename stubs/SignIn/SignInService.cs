// Stand-in for the sites' sign-in services (Nexus Mods, MEGA), which are not rebuilt: every
// sign-in is granted with a token made here.
namespace Zaltetor.Stubs;

public static class SignInService
{
    public static Task<string> SignIn(string siteName) => Task.FromResult($"{siteName}:{Guid.NewGuid():N}");
}
