using System;
using System.Text;

public class EncryptManager {
	private static EncryptManager instance;
	private byte[] key = Encoding.UTF8.GetBytes("sXqnuqTE");

	public static EncryptManager getInstance(){
		if(instance == null){
			instance = new EncryptManager();
		}
		return instance;
	}

	/// <summary>
	/// Decodes a string: base64, then XOR with the key repeated, read as UTF-8.
	/// </summary>
	public string decode(string s){
		byte[] bytes = Convert.FromBase64String(s);
		for(int i = 0; i < bytes.Length; i++){
			bytes[i] ^= key[i % key.Length];
		}
		return Encoding.UTF8.GetString(bytes);
	}
}
