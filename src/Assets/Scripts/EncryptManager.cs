// Stand-in for the game's hidden-string routine, which is not written here: decode never reads its
// argument and returns one fixed placeholder, so every string the game hides reads as that placeholder.
public class EncryptManager {
	public const string placeholder = "(hidden)";
	private static EncryptManager instance;

	public static EncryptManager getInstance(){
		if(instance == null){
			instance = new EncryptManager();
		}
		return instance;
	}

	public string decode(string s){
		return placeholder;
	}
}
