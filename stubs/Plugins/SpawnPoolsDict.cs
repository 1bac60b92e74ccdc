// Stand-in for the PoolManager asset's SpawnPoolsDict: the pools' registry; the game only creates it.
public class SpawnPoolsDict
{
}
