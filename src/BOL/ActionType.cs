/*
 * Kind of entry; its name is stored as text in the ActionType column.
 */
namespace BOL
{
    public enum ActionType
    {
        Deposit,
        LocalAPI
    }
}
