/// <summary>
/// Base for pooled data: Close hands the object to its assigned pool through CloseData, or only
/// calls Clear when no pool was set.
/// </summary>
public abstract class IPoolable
{
    internal PoolInfo Pool;

    public abstract void Clear();

    public void SetPool(PoolInfo Pool)
    {
        this.Pool = Pool;
    }

    public virtual void Close()
    {
        if (Pool != null)
        {
            Pool.CloseData(this);
            return;
        }

        Clear();
    }
}
