using UnityEngine;

/// <summary> 奖励范围 </summary>
public class ArticleScope
{
    public float min;
    public float max;

    public ArticleScope(float min, float max)
    {
        this.min = min;
        this.max = max;
    }

    public ArticleScope(float value) : this(value, value)
    {
    }

    /// <summary> min 到 max 之间的随机整数（含两端） </summary>
    public int Range()
    {
        return Random.Range((int)min, (int)max + 1);
    }
}
