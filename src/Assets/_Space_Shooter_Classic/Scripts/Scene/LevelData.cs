/// <summary>
/// Lists a level's enemy spawns, each with name, time, start path and number string.
/// </summary>
public class LevelData
{
    public Enemy[] enemies;

    [System.Serializable]
    public class Enemy
    {
        public string enemy_name;
        public float time;
        public string pathStart;
        public string number;

    }
}
