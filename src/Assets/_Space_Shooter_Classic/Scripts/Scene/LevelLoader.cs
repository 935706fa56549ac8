/*
 * Static helpers that convert between objects and JSON with JsonFx, reading from a Resources text
 * file or a given string.
 */
using UnityEngine;
using JsonFx.Json;
public class LevelLoader : MonoBehaviour {

	public static T ParserDataFromTxtFile<T>(string from_file_txt)

    {

        // Path is relative to a Resources folder without extension; if nothing loads, the as cast
        // gives null and filedata.text throws.
        TextAsset filedata = Resources.Load(from_file_txt, typeof(TextAsset)) as TextAsset;
       
		return JsonReader.Deserialize<T> (filedata.text);
    }

	public static string ExportDataString<T>(T inputDataObj)
    {
		return JsonWriter.Serialize (inputDataObj);
           
    }

    #region Path1 Load 
	public static T ParserDataFromJsonString<T>(string json)
    {
		return JsonReader.Deserialize<T> (json);
    }



    #endregion
}
