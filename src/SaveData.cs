/*
 * Holds the player's saved progress and settings as one serializable object, and turns it into
 * bytes and back with BinaryFormatter. ToBytes writes the whole object graph. FromBytes reads it
 * back through a binder that rejects any type outside its allowed set before an instance of that
 * type is created.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


[System.Serializable]
public class SaveData
{
    // # PERSONAL INFOS

    public string playerName;

    public int playerScore;



    // # CUPCAKES
    public int cupcakes;

    public string scriptActualInfoPlayerSelPath, scriptActualInfoHatSelPath, scriptActualInfoSkateSelPath;

    // # TUTO
    public int tutoGetLola;

    public int lastDay, lastHour;

    public int videoStartLevel, videoEndLevel, videoEndLevelInter30, videoStartLevelInter30;

    // # UNLOCKED
    public List<string> _unlockedCharacters;
    public List<string> _unlockedSkates;
    public List<string> _unlockedHats;
    public List<string> _unlockedTricks;
    public List<int> personalHighScoreOftheLevel;
    public List<int> personalTimeOftheLevel;
    /// <summary>
    /// Tricks read back only if their type passes IsAllowed, for example by being an enum or living
    /// in SaveData's assembly.
    /// </summary>
    public List<AllUnlockableElements.Trick> listOfTricksSelected;

    // # NEW ADDON RELEASE 1.2
    public Dictionary<string, List<bool>> levelObjectifs = new Dictionary<string, List<bool>>();

    // # HIGH SCORE FOR STARS
    public bool completeLevelUnlocked;
    /// <summary>
    /// These starting values apply to a SaveData made with new; a loaded one takes its fields from
    /// the stream instead.
    /// </summary>
    public int maxLevelUnlocked = 1;
    public int lastLevelUnlockedStars = 1;

    public bool neverHavePlayedGame;

    public bool enableMusic;
    public bool enableFX;

    public string langSelected;

	public int _achCupcakesCount;
	public int _achPerfectsCount;
	public int _achGrindsCount;
	public int _achJumpCount;
	public int _achLotteryCount;

    public bool askedToDownloadM2M3Once;

    // # SERIALIZE
    public static byte[] ToBytes(SaveData data)
    {
        var bf = new BinaryFormatter();
        using (var ms = new MemoryStream())
        {
            bf.Serialize(ms, data);
            return ms.ToArray();
        }
    }

    public static SaveData FromBytes(byte[] data)
    {
        using (var memStream = new MemoryStream())
        {
            var binForm = new BinaryFormatter();
            binForm.Binder = new SaveDataBinder();
            // Writing leaves the position at the end, so the stream must be rewound to 0 before
            // Deserialize can read anything.
            memStream.Write(data, 0, data.Length);
            memStream.Seek(0, SeekOrigin.Begin);
            // The cast assumes the root object is a SaveData; any other allowed root type throws
            // InvalidCastException here.
            return (SaveData)binForm.Deserialize(memStream);
        }
    }

    public SaveData()
    {

    }

    // Only lets the types a save file is made of be read back
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Rebuilds an assembly-qualified name from the two parts the stream supplies; a name
            // that does not resolve gives null and is rejected.
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected type in save data: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(System.Type type)
        {
            if (type.IsArray)
            {
                // Arrays are judged by their element type, so int[] passes and an array of a
                // rejected type does not.
                return IsAllowed(type.GetElementType());
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.Assembly == typeof(SaveData).Assembly)
            {
                return true;
            }
            // Only generic types from the core library's System.Collections.Generic qualify, and
            // every type argument must pass too; Dictionary<string, List<bool>> passes because
            // string and List<bool> do.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic" && type.Assembly == typeof(List<int>).Assembly)
            {
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }

}
