/*
 * Bar whose fill is Value divided by Maxs, with the text "Value/Maxs" set on SetValue; for
 * example, 5 of 10 fills half the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValueBar : MonoBehaviour
{
    public Image Bar;
    public Text VText;
    [SerializeField] float Maxs = 1;
    [SerializeField] float Value;

    private void Update()
    {
        Bar.fillAmount = Value / Maxs;
    }

    public void SetValue(float v)
    {
        Value = v;
        VText.text = Value + "/" + Maxs;
        Bar.fillAmount = Value / Maxs;
    }
    /// <summary>
    /// Does not refresh the text; the next SetValue does.
    /// </summary>
    public void SetMaxs(float maxs)
    {
        Maxs = maxs;
    }
}
