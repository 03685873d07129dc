//Air_Method._EnemyType: the code names no value.
public enum EnemyType
{
}
