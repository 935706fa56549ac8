using UnityEngine;
using JsonFx.Json;
public class LevelLoader : MonoBehaviour {

	public static T ParserDataFromTxtFile<T>(string from_file_txt)

    {

        TextAsset filedata = Resources.Load(from_file_txt, typeof(TextAsset)) as TextAsset;
       
		T new_t = JsonReader.Deserialize<T> (filedata.text);

		return (new_t);
    }

	public static string ExportDataString<T>(T inputDataObj)
    {
		return JsonWriter.Serialize (inputDataObj);
           
    }

    #region Path1 Load 
	public static T ParserDataFromJsonString<T>(string json)
    {
		T result = JsonReader.Deserialize<T> (json);
		return result;
    }



    #endregion
}
