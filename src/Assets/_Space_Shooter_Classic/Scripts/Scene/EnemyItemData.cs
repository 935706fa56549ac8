/// <summary>
/// Pairs each enemy item name with an enemy count.
/// </summary>
public class EnemyItemData
{
    public EnemyItem[] listEnemyItem;
    public class EnemyItem
    {
        public string item_name;
        public int numEnemy;
    }
}
