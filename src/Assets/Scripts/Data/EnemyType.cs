//no value is named in the code
public enum EnemyType
{
}
