// Stand-in for the maker's rights framework (Brinolor.Common.RightManage), written from its callers.
using System;

namespace Brinolor.Common.RightManage
{
    /// <summary>
    /// Marks a form as a rights module: its Chinese name, its English name (the class name) and its operations, "op|op|…".
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FunctionModuleAttribute : Attribute
    {
        public FunctionModuleAttribute(string nameCn, string nameEn, string operations)
        {
            NameCn = nameCn;
            NameEn = nameEn;
            Operations = operations;
        }

        public string NameCn { get; }
        public string NameEn { get; }
        public string Operations { get; }
    }

    /// <summary>
    /// One module as RightManager reads it: a form (FatherNameEn empty) or one operation of a form.
    /// </summary>
    public class FunctionModule
    {
        public FunctionModule(string nameCn, string nameEn, string fatherNameEn)
        {
            NameCn = nameCn;
            NameEn = nameEn;
            FatherNameEn = fatherNameEn;
        }

        public string NameCn { get; }
        public string NameEn { get; }
        public string FatherNameEn { get; }
    }
}
