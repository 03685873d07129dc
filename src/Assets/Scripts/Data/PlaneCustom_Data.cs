/*
 * Serializable customisation entry: name, description and preview keys, a resource key list,
 * default orders and price; the copy constructor gives the copy its own resource list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlaneCustom_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _PreviewResourceIndex = string.Empty;
    public List<string> l_ResourceIndex = new List<string>();
    public int _DefaultOrders;
    public int _DefaultPrice;

    public PlaneCustom_Data()
    {
    }

    public PlaneCustom_Data(PlaneCustom_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _PreviewResourceIndex = data._PreviewResourceIndex;
        l_ResourceIndex = new List<string>(data.l_ResourceIndex);
        _DefaultOrders = data._DefaultOrders;
        _DefaultPrice = data._DefaultPrice;
    }

    // supply event discount (%)
    public int OrderDiscount()
    {
        // Scales _DefaultOrders by the remaining percent and rounds: 250 orders with a discount of
        // 20 give 250 * 80 * 0.01 = 200.
        return Mathf.RoundToInt(_DefaultOrders * (100 - NTP_Manager._NTP_Manager.SupplyExteriorOrderDiscount()) * 0.01f);
    }
}
