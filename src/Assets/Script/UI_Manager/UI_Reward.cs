/*
 * Shows reward effects at a given spot in the UI: two particle bursts, plus flying money effects
 * for orders and for budget. InitStatus runs from Update and sets the effects up once by finding
 * named children. The money effects come from hidden template children. Each money kind has two
 * lists: l_Used* holds idle instances and l_Use* holds the active ones. The Normal*RewardEffect
 * methods move an instance from idle to active, and UsedEffect moves it back. All public effect
 * calls do nothing when the power-save UI option is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Reward : MonoBehaviour {
    /// <summary>
    /// Set in InitStatus, so it stays null until this object's first Update has run.
    /// </summary>
    public static UI_Reward _UI_Reward;

    public Transform _ThisT;
    private Camera _UICam;
    public ParticleSystem _WaitTimeReward, _MedalCraft;
    public MoneyCollet _OrderMC, _BudgetMC;
    /// <summary>
    /// l_Used* lists hold idle instances ready for reuse, and l_Use* lists hold instances currently
    /// playing.
    /// </summary>
    public List<MoneyCollet> l_UseOrderMC, l_UsedOrderMC, l_UseBudgetMC, l_UsedBudgetMC;

    private bool _InitStatusEnd;

    public bool IsInitStatusEnd() {
        return _InitStatusEnd;
    }

    private void InitStatus() {
        if (IsInitStatusEnd()) return;
        // The flag is set first, so later frames return at once and the setup runs only once.
        _InitStatusEnd = true;
        _UI_Reward = this;

        _ThisT = this.transform;
        // Both sibling targets are moved to layer 15. The lookup throws if either sibling is
        // missing.
        _ThisT.parent.FindChild("OrderTarget").gameObject.layer = 15;
        _ThisT.parent.FindChild("BudgetTarget").gameObject.layer = 15;
        // The camera drawing this object's layer is used later to turn viewport points into world
        // points.
        _UICam = NGUITools.FindCameraForLayer(this.gameObject.layer);
        for (int i = 0; i < _ThisT.childCount; ++i) {
            switch (_ThisT.GetChild(i).name) {
                case "WaitTimeReward":
                    _WaitTimeReward = _ThisT.GetChild(i).GetComponent<ParticleSystem>();
                    break;
                case "MedalCraft":
                    _MedalCraft = _ThisT.GetChild(i).GetComponent<ParticleSystem>();
                    break;
                // A list pair is created only when its template child exists, so without an
                // "Order" or "Budget" child those lists stay null.
                case "Order":
                    l_UseOrderMC = new List<MoneyCollet>();
                    l_UsedOrderMC = new List<MoneyCollet>();
                    _OrderMC = _ThisT.GetChild(i).GetComponent<MoneyCollet>();
                    // The template is hidden and is only used as the source for clones in
                    // CreateEffect.
                    NGUITools.SetActive(_OrderMC.gameObject, false);
                    break;
                case "Budget":
                    l_UseBudgetMC = new List<MoneyCollet>();
                    l_UsedBudgetMC = new List<MoneyCollet>();
                    _BudgetMC = _ThisT.GetChild(i).GetComponent<MoneyCollet>();
                    NGUITools.SetActive(_BudgetMC.gameObject, false);
                    break;
            }
        }
    }

    void Update() {
        InitStatus();
        if (!IsInitStatusEnd()) return;
    }

    /// <summary>
    /// Fills an empty idle pool with one clone of the template at the origin of this object. A pool
    /// that already has an instance is left alone, so clones are only made on demand.
    /// </summary>
    void CreateEffect() {
        if (l_UsedOrderMC.Count == 0) {
            l_UsedOrderMC.Add(Instantiate(_OrderMC, _ThisT));
            l_UsedOrderMC[l_UsedOrderMC.Count - 1].transform.localPosition = Vector3.zero;
        }
        if (l_UsedBudgetMC.Count == 0) {
            l_UsedBudgetMC.Add(Instantiate(_BudgetMC, _ThisT));
            l_UsedBudgetMC[l_UsedBudgetMC.Count - 1].transform.localPosition = Vector3.zero;
        }        
    }

    public void WaitTimeRewardEffect(Transform targetT) {
        if (Option_Manager._Option_Manager._Option_Data._IsPowerSaveUI) return;
        // Moves this whole effect holder to the target's local position, which assumes both share
        // a coordinate space. Clear then Play restarts a burst that is still running.
        _ThisT.localPosition = targetT.localPosition;
        _WaitTimeReward.Clear();
        _WaitTimeReward.Play();
    }
    public void MedalCraftEffect(Transform targetT) {
        if (Option_Manager._Option_Manager._Option_Data._IsPowerSaveUI) return;
        _ThisT.localPosition = targetT.localPosition;
        _MedalCraft.Clear();
        _MedalCraft.Play();
    }

    public void NormalOrderRewardEffect(Transform targetT, bool uiType) {
        if (Option_Manager._Option_Manager._Option_Data._IsPowerSaveUI) return;
        // When uiType is true the target is already a UI element, so its local position is used as
        // is. Otherwise the target's screen area is turned into a UI-local point.
        Vector3 _Pos = Vector3.zero;
        if (uiType) _Pos = targetT.localPosition;
        else {
            _Pos = Camera_Manager._Camera_Manager.CamAreaConvert(targetT);
            // The viewport point becomes a world point through the UI camera, then is read back as
            // a local position. For example, (12.7, -3.4, 5) is floored to (12, -4, 0).
            _ThisT.position = _UICam.ViewportToWorldPoint(_Pos);
            _Pos = _ThisT.localPosition;
            _Pos.x = Mathf.FloorToInt(_Pos.x);
            _Pos.y = Mathf.FloorToInt(_Pos.y);
            _Pos.z = 0f;
        }
        _ThisT.localPosition = _Pos;
        CreateEffect();
        // CreateEffect guarantees index 0 exists. The instance moves from the idle pool to the
        // active list before InitData starts it.
        l_UseOrderMC.Add(l_UsedOrderMC[0]);
        l_UsedOrderMC.RemoveAt(0);
        l_UseOrderMC[l_UseOrderMC.Count - 1].InitData(CostType.CT_Order);
    }

    public void NormalBudgetRewardEffect(Transform targetT, bool uiType) {
        if (Option_Manager._Option_Manager._Option_Data._IsPowerSaveUI) return;
        Vector3 _Pos = Vector3.zero;
        if (uiType) _Pos = targetT.localPosition;
        else {
            _Pos = Camera_Manager._Camera_Manager.CamAreaConvert(targetT);
            _ThisT.position = _UICam.ViewportToWorldPoint(_Pos);
            _Pos = _ThisT.localPosition;
            _Pos.x = Mathf.FloorToInt(_Pos.x);
            _Pos.y = Mathf.FloorToInt(_Pos.y);
            _Pos.z = 0f;
        }
        _ThisT.localPosition = _Pos;
        CreateEffect();
        l_UseBudgetMC.Add(l_UsedBudgetMC[0]);
        l_UsedBudgetMC.RemoveAt(0);
        l_UseBudgetMC[l_UseBudgetMC.Count - 1].InitData(CostType.CT_Budget);
    }

    /// <summary>
    /// Hands a finished money effect back: it goes to the end of the matching idle pool and leaves
    /// the active list. A cost type other than the two handled ones does nothing.
    /// </summary>
    public void UsedEffect(CostType costType, MoneyCollet moneyCollet) {
        switch (costType) {
            case CostType.CT_Order:
                l_UsedOrderMC.Add(moneyCollet);
                l_UseOrderMC.Remove(moneyCollet);
                break;
            case CostType.CT_Budget:
                l_UsedBudgetMC.Add(moneyCollet);
                l_UseBudgetMC.Remove(moneyCollet);
                break;
        }
    }
}
