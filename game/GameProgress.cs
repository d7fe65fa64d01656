/*
 * Keeps the pilot's experience and total playing time, and stores them in PlayerPrefs as a
 * colon-separated string such as "GPv3:40:900000". Playing time has two parts: the stored total,
 * plus the time since the object was created or parsed. ToString writes that combined figure, so
 * each save includes the current session. FromString reads the string back and restarts the
 * session clock.
 */
using System;
using System.Text;
using UnityEngine;

public class GameProgress
{
	private const string PlayerPrefsKey = "simpleshooter-game-progress";
	public const int LevelCount = 12;
	
	// pilot exp
	private int mPilotExp = 0;
	
	// playing time
	private TimeSpan mPlayingTime = new TimeSpan(0);
	
	// time when game progress loaded
	private DateTime mLoadedTime = DateTime.Now;
	
	// dirty (not saved)
	private bool mDirty = false;
	
	//--------------------------------------------------------------
	public GameProgress()
	{
	}


	//--------------------------------------------------------------
	public static GameProgress LoadFromDisk()
	{
		string progstr = PlayerPrefs.GetString(PlayerPrefsKey, string.Empty);
		// An empty or whitespace-only saved string yields fresh progress with zero experience and
		// zero time.
		if (progstr == null || progstr.Trim().Length == 0)
			return new GameProgress();
		return FromString(progstr);
	}
	
	//--------------------------------------------------------------
	public static GameProgress FromBytes(byte[] b)
	{
		// Encoding.Default must match the one in ToBytes, or the round trip can garble the text.
		return FromString(Encoding.Default.GetString(b));
	}
	
	//--------------------------------------------------------------
	public void SaveToDisk()
	{
		PlayerPrefs.SetString(PlayerPrefsKey, ToString());
		mDirty = false;
	}


	//--------------------------------------------------------------
	public void MergeWith(GameProgress other)
	{
		for (int i = 0; i < LevelCount; ++i)
		{
		}
		
		// Merging keeps the larger value of each field, so merging the same progress twice changes
		// nothing.
		if (other.mPilotExp > mPilotExp)
		{
			mPilotExp = other.mPilotExp;
			mDirty = true;
		}
		
		if (other.mPlayingTime > mPlayingTime)
		{
			mPlayingTime = other.mPlayingTime;
		}
	}

	//---------------------------------------------------------------------------
	
	public TimeSpan TotalPlayingTime
	{
		get
		{
			// Session length: for example, 10 stored minutes plus 5 since load gives 15.
			TimeSpan diff = DateTime.Now.Subtract(mLoadedTime);
			return mPlayingTime.Add(diff);
		}
	}
	
	//---------------------------------------------------------------------------
	
	public override string ToString()
	{
		string str = "GPv3:" + mPilotExp;
		
		for (int i = 0; i < LevelCount; ++i)
		{
		}
	
		// Written in milliseconds, so 15 minutes becomes 900000.
		str = str + ":" + TotalPlayingTime.TotalMilliseconds;
		
		return str;
	}
	
	//---------------------------------------------------------------------------
	
	public byte[] ToBytes()
	{
		return Encoding.Default.GetBytes(ToString());
	}
	
	//---------------------------------------------------------------------------
	public static GameProgress FromString(string s)
	{
		GameProgress gp = new GameProgress();
		
		string[] statuses = s.Split(':');
		// An unrecognised prefix logs an error and returns empty progress instead of throwing.
		if (!statuses[0].StartsWith("GPv"))
		{
			Debug.LogError("Failed to parse game progress from: " + s);
			return gp;
		}

		// This needs at least two fields; a non-numeric experience value makes Convert throw.
		gp.mPilotExp = Convert.ToInt32(statuses[1]);
		for (int lv = 2; lv < statuses.Length && (lv-2) < LevelCount; ++lv)
		{
		}

		// Only the "GPv3" format carries a time; other "GPv" prefixes restart time at zero.
		if (statuses[0].Equals("GPv3"))
		{
			// Time is always read from the last field; a negative value is clamped to zero.
			double time = double.Parse(statuses[statuses.Length - 1]);
			gp.mPlayingTime = TimeSpan.FromMilliseconds(time > 0 ? time : 0);
		}
		else
		{
			// first time, we disregard the time we played before, just take this time
			gp.mPlayingTime = new TimeSpan(0);
		}
		
		// Restarts the session clock, so time already counted in the string is not added twice.
		gp.mLoadedTime = DateTime.Now;
		
		return gp;
	}
}
