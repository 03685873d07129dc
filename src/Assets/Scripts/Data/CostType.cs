/// <summary>
/// Two currencies a cost can be paid in; CT_Budget is the default.
/// </summary>
public enum CostType
{
    CT_Budget,
    CT_Order
}
