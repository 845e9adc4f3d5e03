/*
 * Common identity members: a numeric Id plus string index, name and code.
 */
using System;


namespace GarveVik.WinFormCtl.Shared
{
    public interface IObject
    {
        int Id { get; set; }
        string Index { get; set; }
        string Name { get; set; }
        string Code { get; set; }
    }
}
