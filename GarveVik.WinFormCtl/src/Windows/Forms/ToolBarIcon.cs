/*
 * Names of toolbar images, one per command. Values run from 0 to 35 in list order, so inserting a
 * member shifts every value after it.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ToolBarIcon
    {
        AddNew, AddNewSub, AdjustSequence, Approve, Audit, Choose, Connection, Copy, Database, Delete, DeleteRow, Export, FolderClose,
        FolderOpen, Group, Import, InsertRow, Modify, MoveBack, MoveDown, MoveDown2, MoveFirst, MoveLast, MoveNext, MoveUp, 
        MoveUp2, Organ, Preview, Print, PrivilegeEntry, Quit, Refresh, Reject, Save, Sort, User, 
    }
}
