/*
 * Checks two static services without a scene: game progress saved to disk, reloaded after
 * Host.Reset, round-tripped through bytes and merged into empty progress, and SecurePlayerPrefs
 * hiding key and value in the stored file yet reading back with the right password.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The calls that run without a scene.</summary>
public class CallsTests : GameTest
{
	[Fact]
	public void GameProgressSavesLoadsAndMerges()
	{
		Assert.Equal("GPv3:0:0", Progress(GameProgress.LoadFromDisk()));

		GameProgress.FromString("GPv3:120:90000").SaveToDisk();
		Host.Reset();
		GameProgress loaded = GameProgress.LoadFromDisk();
		Assert.Equal("GPv3:120:90", Progress(GameProgress.FromBytes(loaded.ToBytes())));

		GameProgress fresh = new GameProgress();
		fresh.MergeWith(loaded);
		Assert.Equal("GPv3:120:90", Progress(fresh));
	}

	/// <summary>The saved text of progress with its playing time in whole seconds, e.g. "GPv3:120:90".</summary>
	internal static string Progress(GameProgress progress)
	{
		string[] fields = progress.ToString().Split(':');
		// The last field is divided by 1000 and cut to an integer, so 90000 gives 90.
		return fields[0] + ":" + fields[1] + ":" + (int)(double.Parse(fields[fields.Length - 1]) / 1000);
	}

	[Fact]
	public void SecurePlayerPrefsStoresEncryptedAndReadsBack()
	{
		SecurePlayerPrefs.SetString("garage", "Car_Camaro,3", "pass");

		Assert.Equal("Car_Camaro,3", SecurePlayerPrefs.GetString("garage", "pass"));
		PlayerPrefs.Save();
		// The saved file must show neither the key nor the value.
		string stored = File.ReadAllText(PlayerPrefs.FilePath);
		Assert.DoesNotContain("garage", stored);
		Assert.DoesNotContain("Car_Camaro", stored);
		Assert.NotEqual("Car_Camaro,3", SecurePlayerPrefs.GetString("garage", "wrong"));
		Assert.Equal("none", SecurePlayerPrefs.GetString("missing", "none", "pass"));
	}
}
