/*
 * Keeps the player's StatusGame in a static field that survives scene loads, loading it from a
 * binary file in the persistent data folder on Awake and rewriting that file every 60 seconds and
 * whenever savePlayerData is called. On load it also credits the time since the last save,
 * restoring stamina and adding hours toward diamonds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveManager : MonoBehaviour {

	public const string PLAYER_SAVE_DATA_PATH = "/playerdata.gd";
	private static SaveManager instance;
	public static StatusGame status;

	void Awake(){
		DontDestroyOnLoad (this);
		instance = this;
		status = new StatusGame ();
		// Replaces the fresh StatusGame with the saved one when the file exists; the two set calls
		// then run on whichever object is current.
		loadPlayerData ();
		status.setValuePolishPoint ();
		status.setChanceGemsWithMorePrice ();
		StartCoroutine (saveTimer());
		//menghitung waktu jedah 
		TimeSpan difference = DateTime.Now - status.dateTime;
		// Worked example: a gap of 7530 seconds adds 3765 stamina, capped at maxStamina, then
		// splits into 2 hours, 5 minutes and 30 seconds.
		status.totalSecond = (int)difference.TotalSeconds;
		status.totalMenit = 0;
		status.totalHour = 0;
		//menghitung energi yang pulih berdasarkan 2 second per point
		status.stamina += status.totalSecond/2;
		if (status.stamina > status.maxStamina) {
			status.stamina = status.maxStamina;
		}
		// if total second >= 60 second
		if (status.totalSecond >= 60) {
			status.totalMenit = status.totalSecond / 60;
			status.totalSecond = status.totalSecond - (status.totalMenit * 60);
			//if total menit > menit , maka digit selanjutnya juga berubah
			if (status.totalMenit >= 60) {
				status.totalHour = status.totalMenit / 60;
				status.totalMenit = status.totalMenit - (status.totalHour * 60);
			}
		}
		status.diamondHour += status.totalHour;
		//conv to day
		if (status.diamondHour >= 24) {
			// Hours carry over between launches; 30 accumulated hours give 1 diamond and leave 6
			// hours.
			status.diamond += status.diamondHour / 24;
			status.diamondHour = status.diamondHour % 24;
		}

	}
	
	IEnumerator saveTimer()
	{
		while (true)
		{
						yield return new WaitForSeconds(60f);
						
			savePlayerData();
		}
	}
	
	//write , save , create player data
	public static void savePlayerData(){
		// The timestamp is stored with the data so the next Awake can measure how long the game
		// was closed.
		status.dateTime = System.DateTime.Now;
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + PLAYER_SAVE_DATA_PATH);
		bf.Serialize (file, status);
		file.Close ();
	}
	
	//load, read player data
	public static void loadPlayerData(){
		if (File.Exists(Application.persistentDataPath + PLAYER_SAVE_DATA_PATH))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			using (FileStream file = File.Open(Application.persistentDataPath + PLAYER_SAVE_DATA_PATH, FileMode.Open))
				status = (StatusGame)bf.Deserialize(file);
		}
	}

	//only game types and core types may be read from the save file
	private sealed class SaveDataBinder : SerializationBinder {
		/// <summary>
		/// Rejects any type whose assembly is neither the game's own nor the core library, failing
		/// the load with a SerializationException.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName){
			string name = new AssemblyName(assemblyName).Name;
			if (name != typeof(StatusGame).Assembly.GetName().Name && name != typeof(object).Assembly.GetName().Name) {
				throw new SerializationException("Unexpected type in save data: " + typeName);
			}
			return Type.GetType(typeName + ", " + assemblyName);
		}
	}
	
}
