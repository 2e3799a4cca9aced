/*
 * A label-and-value row for one strife info column; the Time property reads and writes only the
 * value text and leaves the label as SetParams set it.
 */
using UnityEngine;

public class StrifeColumnItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText columnName;
    
    [SerializeField]
    private SpriteText columnValue;

    public string Time
    {
        get
        {
             return this.columnValue.Text;
        }

        set
        {
             this.columnValue.Text = value;
        }
    }

    public void SetParams(string name, string value)
    {
        this.columnName.Text = name;
        this.columnValue.Text = value;
    }
}
