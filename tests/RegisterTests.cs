using System;
using System.ComponentModel;
using System.Reflection;
using Xunit;

public class RegisterTests
{
	// Mono cannot open a URL through the shell: Main's Process.Start reaches the shell-execute path
	// with the registration address and fails there.
	[Fact]
	public void RegisterHandsTheAddressToTheShell()
	{
		MethodInfo main = Assembly.Load("Register").GetType("Register.RegisterClass").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
		TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));
		Assert.IsType<Win32Exception>(e.InnerException);
		Assert.Contains("StartWithShellExecuteEx", e.InnerException.StackTrace);
	}
}
