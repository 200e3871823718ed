global using System.Reflection;
global using System.Runtime.CompilerServices;
global using System.Runtime.InteropServices;
global using System.Text;
global using global::ZLinq;
global using global::ZLinq.DropIn;
