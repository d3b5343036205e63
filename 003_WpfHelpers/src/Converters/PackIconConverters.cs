/*
 * Builds icon controls for an icon pack selected by name, without a compile-time reference to the
 * pack. It loads the icon and kind types from assembly-qualified names at runtime and sets their
 * properties through dynamic. The two wrapper classes only fix the pack name. Convert calls
 * CreateIco, which calls CreateEmptyIco and then sets the kind and size; any exception comes back
 * as a TextBlock showing the message.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;

namespace WpfHelpers.Converters
{
    [Obsolete("Jest lepszy sposób na objeście problemu z ładowaniem typu http://wiki.example:8090/pages/viewpage.action?pageId=10092546")]
    public class PackIconMaterialWrapperConverter : AbstractPackIconConverter
    {
        public PackIconMaterialWrapperConverter() : base("Material")
        {

        }
    }

    [Obsolete("Jest lepszy sposób na objeście problemu z ładowaniem typu http://wiki.example:8090/pages/viewpage.action?pageId=10092546")]
    public class PackIconModernWrapperConverter : AbstractPackIconConverter
    {
        public PackIconModernWrapperConverter() : base("Modern")
        {

        }
    }



    public class AbstractPackIconConverter : IValueConverter
    {
        /// <summary>
        /// Set once by the constructor and substituted into both type-name patterns below.
        /// </summary>
        protected string PackName;
        /// <summary>
        /// Both {0} slots take the pack name, e.g. "Material" gives
        /// "MahApps.Metro.IconPacks.PackIconMaterial, MahApps.Metro.IconPacks.Material".
        /// </summary>
        string icoTypePattern = "MahApps.Metro.IconPacks.PackIcon{0}, MahApps.Metro.IconPacks.{0}";
        string icoKindTypePattern = "MahApps.Metro.IconPacks.PackIcon{0}Kind, MahApps.Metro.IconPacks.{0}";

        /// <summary>
        /// Internal, so only types in this assembly can derive and pass a pack name.
        /// </summary>
        internal AbstractPackIconConverter(string packName)
        {
            this.PackName = packName;
        }

        private string GetIconTypeName()
        {
            return string.Format(this.icoTypePattern, this.PackName );
        }

        private string GetIconKindTypeName()
        {
            return string.Format(this.icoKindTypePattern, this.PackName);
        }

        protected Type GetIcoKindType()
        {
            // Type.GetType returns null when the name cannot be loaded; a later Enum.Parse on that
            // null type throws and is caught by CreateIco.
            return (Type.GetType(GetIconKindTypeName()));
        }

        protected object CreateEmptyIco()
        {
            Type icoType = Type.GetType(GetIconTypeName());
            if (icoType == null)
            {
                throw new TypeLoadException("Type not found " + GetIconTypeName());
            }
            var res = Activator.CreateInstance(icoType);

            var kindType = GetIcoKindType();
            // The kind member with numeric value 1 is the default. Cast converts the boxed int to
            // the kind enum type so the dynamic Kind assignment binds at runtime.
            dynamic kindObj = Cast(kindType, 1);
            ((dynamic)res).Kind = kindObj;

            return res;
        }

        protected object CreateIco(string param, object kindObj)
        {
            try
            {
                var res = CreateEmptyIco();

                ((dynamic)res).HorizontalAlignment = HorizontalAlignment.Center;
                ((dynamic)res).VerticalAlignment = VerticalAlignment.Center;

                bool isKindSet = false;

                // Resolved again here because the kind can come from two places: the bound value,
                // or the first parameter token.
                Type kindType = GetIcoKindType();

                // A string value is parsed by member name or number, case-sensitively. A value
                // that is already the kind type is used as is, and any other type leaves the
                // default kind.
                if (kindObj != null)
                {
                    if ((kindObj as string) != null)
                    {
                        dynamic kind = Enum.Parse(kindType, (string)kindObj);
                        dynamic v = Cast(kindType, kind);
                        ((dynamic)res).Kind = v;
                        isKindSet = true;
                    }
                    else if (kindObj.GetType() == kindType)
                    {
                        ((dynamic)res).Kind = kindObj;
                        isKindSet = true;
                    }
                }

                if (param == null) return res;

                //spotakanie "Kind|W29|H29"

                var toks = param.Split('|');

                if (toks.Length == 0) return res;

                // The first token sets the kind only when the bound value did not. For example,
                // tokens "Kind", "W29" and "H29" set the kind, then Width 29 and Height 29.
                if (!isKindSet && !string.IsNullOrWhiteSpace(toks[0]))
                {
                    dynamic kind = Enum.Parse(kindType, toks[0]);
                    dynamic v = Cast(kindType, kind);
                    ((dynamic)res).Kind = v;
                }

                // Only tokens beginning with an uppercase W or H are used; others are ignored. A
                // non-numeric size throws, which the catch below turns into an error label.
                foreach (var t in toks.Skip(1))
                {
                    if (t.StartsWith("W"))
                    {
                        var w = int.Parse(t.Substring(1));
                        ((dynamic)res).Width = w;
                    }
                    else if (t.StartsWith("H"))
                    {
                        var h = int.Parse(t.Substring(1));
                        ((dynamic)res).Height = h;
                    }
                }

                return res;
            }
            catch (Exception ex)
            {
                // On any failure, for example a missing type, a bad kind name or a bad size, the
                // caller gets a TextBlock showing the exception message instead of an icon.
                return new TextBlock() { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Center, Text = ex.Message };
            }
        }

        private object Cast(Type t, object inObject)
        {
            // The Static flag selects the generic Cast<T> below rather than this instance method
            // with the same name; it is then closed over the runtime type t.
            var m = typeof(AbstractPackIconConverter).GetMethod("Cast", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var mi = m.MakeGenericMethod(t);

            var o = mi.Invoke(null, new object[] { inObject });

            return o;
        }

        /// <summary>
        /// Unboxes to T, so a value whose type cannot be unboxed to T throws InvalidCastException.
        /// </summary>
        static T Cast<T>(object o)
        {
            return (T)o;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A parameter that is not a string is passed as null, so only the bound value can
                // set the kind.
                return CreateIco(parameter as string, value);
            }
            catch (Exception ex)
            {
                return new TextBlock() { Text = ex.Message };
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
