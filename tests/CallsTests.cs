using UnityEngine;
using Xunit;

/// <summary>Jobs 23 and 24: the calls that run without a scene.</summary>
public class CallsTests : GameTest
{
	[Fact]
	public void SecurePlayerPrefsStoresEncryptedAndReadsBack()
	{
		SecurePlayerPrefs.SetString("garage", "Car_Camaro,3", "pass");

		Assert.Equal("Car_Camaro,3", SecurePlayerPrefs.GetString("garage", "pass"));
		Assert.True(SecurePlayerPrefs.HasKey("garage"));
		Assert.NotEqual("Car_Camaro,3", SecurePlayerPrefs.GetString("garage", "wrong"));
		Assert.Equal("none", SecurePlayerPrefs.GetString("missing", "none", "pass"));
	}
}
