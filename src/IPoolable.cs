// Marks a component whose object lives in the ObjectPool and is reused.
public interface IPoolable
{
}
