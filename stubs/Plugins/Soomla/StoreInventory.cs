// Stand-in for the Soomla store SDK's StoreInventory: only gives the Soomla.Store namespace that a file names; nothing is bought.
namespace Soomla.Store
{
	public static class StoreInventory
	{
	}
}
