/*
 * Saves one GameStats object as UTF-8 JSON in a single file under Application.persistentDataPath,
 * reached through a shared instance that getInstance creates on first use. The constructor creates
 * the file if it is missing. InserToFile opens the file, overwrites it and closes it. fetchStats
 * opens it, reads the whole content and deserializes it, returning null when the file is missing.
 * playerFileObj is only usable between openFile and closeFile, so storetoFile and the read must
 * run inside that pair.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;

namespace Assets.Scripts
{
	public class FileManager{
		
			
			
			private static FileManager instance = null;
			/// <summary>
			/// Handle set by openFile or createFile and closed by closeFile; it is only valid
			/// inside one open/close pair.
			/// </summary>
			private FileStream playerFileObj;
			private string persistantPath = Application.persistentDataPath;
			private string FILE_NAME = "/CarParking.dat";
			
			public FileManager()
			{
				if (File.Exists(persistantPath + FILE_NAME))
				{
					
				}
				else
				{
					createFile();
				}
			}
			
			public static FileManager getInstance()
			{
				// if we do not have an instance of the class
				if (instance == null)
				{
					instance = new FileManager();
				}
				return instance;
			}
			
			private void storetoFile(GameStats statsObj)
			{
				byte[] statsBytes = Encoding.UTF8.GetBytes(JsonUtility.ToJson(statsObj));
				// Truncating first means a shorter JSON text cannot leave the tail of a longer
				// earlier save behind it.
				this.playerFileObj.SetLength(0);
				this.playerFileObj.Write(statsBytes, 0, statsBytes.Length);
			}
			
			private void createFile()
			{
				// File.Create returns an open stream, so it is closed at once to leave the file
				// free for later open/close pairs.
				this.playerFileObj = File.Create(persistantPath + FILE_NAME);
				// close the file
				this.closeFile();
			}
			
			private void openFile()
			{
				this.playerFileObj = File.Open(persistantPath + FILE_NAME, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			}
			private void closeFile()
			{
				this.playerFileObj.Close();
			}
			
			// Main functions
			public void InserToFile(GameStats statsObj)
			{
				this.openFile();
				this.storetoFile(statsObj);
				this.closeFile();
			}
			public GameStats fetchStats()
			{
				if (!File.Exists(persistantPath + FILE_NAME))
				{
					return null;
				}
				GameStats statsObj = null;
				this.openFile();
				// let's try to deserialize
				try
				{
					StreamReader statsReader = new StreamReader(this.playerFileObj, Encoding.UTF8);
					statsObj = JsonUtility.FromJson<GameStats>(statsReader.ReadToEnd());
				}
				catch (ArgumentException e)
				{
					// When JsonUtility rejects the text with ArgumentException, the warning is
					// logged and statsObj stays null, so the caller gets null.
					Debug.LogWarning("nothing to deserialize: " + e.ToString());
				}
				this.closeFile();
				return statsObj;
			}
			
		
	}
}
