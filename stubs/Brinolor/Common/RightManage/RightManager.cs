// Stand-in for the maker's rights framework (Brinolor.Common.RightManage), written from its callers.
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Brinolor.Common.RightManage
{
    public class RightManager
    {
        /// <summary>
        /// Reads the FunctionModule attributes of an assembly: one module per attributed class, followed by one
        /// child module per operation. A file that doesn't exist gives no modules.
        /// </summary>
        public ArrayList ReflectFunctionModuleFromAssembly(string path)
        {
            ArrayList modules = new ArrayList();
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
            {
                return modules;
            }
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(path).GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }
            foreach (Type type in types)
            {
                if (type == null)
                {
                    continue;
                }
                foreach (FunctionModuleAttribute attribute in type.GetCustomAttributes(typeof(FunctionModuleAttribute), false))
                {
                    modules.Add(new FunctionModule(attribute.NameCn, attribute.NameEn, string.Empty));
                    foreach (string operation in (attribute.Operations ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        modules.Add(new FunctionModule(operation, attribute.NameEn + "." + operation, attribute.NameEn));
                    }
                }
            }
            return modules;
        }
    }
}
