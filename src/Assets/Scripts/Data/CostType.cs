// The money a reward effect flies to (UI_Reward, MoneyCollet).
public enum CostType
{
    CT_Budget,
    CT_Order
}
