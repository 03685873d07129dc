/*
 * Flies a reward icon from its parent's origin to the order or budget target beside UI_Reward,
 * over _FlyTime seconds of unscaled time, so it still moves when timeScale is 0. At the end it
 * hides itself and reports to UI_Reward.UsedEffect. InitData must run before the icon is shown,
 * because Update needs its target.
 */
using UnityEngine;

public class MoneyCollet : MonoBehaviour
{
    public float _FlyTime = 0.5f;

    private CostType _CostType;
    private Vector3 _StartPos;
    private Transform _TargetT;
    private float _Timer;

    public void InitData(CostType costType)
    {
        _CostType = costType;
        transform.localPosition = Vector3.zero;
        _StartPos = transform.position;
        _TargetT = UI_Reward._UI_Reward._ThisT.parent.FindChild(costType == CostType.CT_Order ? "OrderTarget" : "BudgetTarget");
        _Timer = 0f;
        NGUITools.SetActive(gameObject, true);
    }

    private void Update()
    {
        _Timer += Time.unscaledDeltaTime;
        transform.position = Vector3.Lerp(_StartPos, _TargetT.position, _Timer / _FlyTime);

        if (_Timer >= _FlyTime)
        {
            NGUITools.SetActive(gameObject, false);
            UI_Reward._UI_Reward.UsedEffect(_CostType, this);
        }
    }
}
