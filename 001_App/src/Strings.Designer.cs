namespace App
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("App.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Text001()
        {
            return Manager.GetString(Assets.ResourceKeys.ig(), resourceCulture);
        }

        internal static string Text002()
        {
            return Manager.GetString(Assets.ResourceKeys.iH(), resourceCulture);
        }

        internal static string Text003()
        {
            return Manager.GetString(Assets.ResourceKeys.ih(), resourceCulture);
        }

        internal static string Text004()
        {
            return Manager.GetString(Assets.ResourceKeys.iI(), resourceCulture);
        }

        internal static string Text005()
        {
            return Manager.GetString(Assets.ResourceKeys.ii(), resourceCulture);
        }

        internal static string Text006()
        {
            return Manager.GetString(Assets.ResourceKeys.iJ(), resourceCulture);
        }

        internal static string Text007()
        {
            return Manager.GetString(Assets.ResourceKeys.ij(), resourceCulture);
        }

        internal static string Text008()
        {
            return Manager.GetString(Assets.ResourceKeys.iK(), resourceCulture);
        }

        internal static string Text009()
        {
            return Manager.GetString(Assets.ResourceKeys.ik(), resourceCulture);
        }

        internal static string Text010()
        {
            return Manager.GetString(Assets.ResourceKeys.iL(), resourceCulture);
        }

        internal static string Text011()
        {
            return Manager.GetString(Assets.ResourceKeys.il(), resourceCulture);
        }

        internal static string Text012()
        {
            return Manager.GetString(Assets.ResourceKeys.iM(), resourceCulture);
        }

        internal static string Text013()
        {
            return Manager.GetString(Assets.ResourceKeys.Cd(), resourceCulture);
        }

        internal static string Text014()
        {
            return Manager.GetString(Assets.ResourceKeys.im(), resourceCulture);
        }

        internal static string Text015()
        {
            return Manager.GetString(Assets.ResourceKeys.iN(), resourceCulture);
        }

        internal static string Text016()
        {
            return Manager.GetString(Assets.ResourceKeys.@in(), resourceCulture);
        }

        internal static string Text017()
        {
            return Manager.GetString(Assets.ResourceKeys.iO(), resourceCulture);
        }

        internal static string Text018()
        {
            return Manager.GetString(Assets.ResourceKeys.io(), resourceCulture);
        }

        internal static string Text019()
        {
            return Manager.GetString(Assets.ResourceKeys.Cg(), resourceCulture);
        }

        internal static string Text020()
        {
            return Manager.GetString(Assets.ResourceKeys.iP(), resourceCulture);
        }

        internal static string Text021()
        {
            return Manager.GetString(Assets.ResourceKeys.ip(), resourceCulture);
        }

        internal static string Text022()
        {
            return Manager.GetString(Assets.ResourceKeys.iQ(), resourceCulture);
        }

        internal static string Text023()
        {
            return Manager.GetString(Assets.ResourceKeys.iq(), resourceCulture);
        }

        internal static string Text024()
        {
            return Manager.GetString(Assets.ResourceKeys.iR(), resourceCulture);
        }

        internal static string Text025()
        {
            return Manager.GetString(Assets.ResourceKeys.ir(), resourceCulture);
        }

        internal static string Text026()
        {
            return Manager.GetString(Assets.ResourceKeys.iS(), resourceCulture);
        }

        internal static string Text027()
        {
            return Manager.GetString(Assets.ResourceKeys.BT(), resourceCulture);
        }

        internal static string Text028()
        {
            return Manager.GetString(Assets.ResourceKeys.@is(), resourceCulture);
        }

        internal static string Text029()
        {
            return Manager.GetString(Assets.ResourceKeys.iT(), resourceCulture);
        }

        internal static string Text030()
        {
            return Manager.GetString(Assets.ResourceKeys.it(), resourceCulture);
        }

        internal static string Text031()
        {
            return Manager.GetString(Assets.ResourceKeys.iU(), resourceCulture);
        }

        internal static string Text032()
        {
            return Manager.GetString(Assets.ResourceKeys.iu(), resourceCulture);
        }

        internal static string Text033()
        {
            return Manager.GetString(Assets.ResourceKeys.iV(), resourceCulture);
        }

        internal static string Text034()
        {
            return Manager.GetString(Assets.ResourceKeys.iv(), resourceCulture);
        }

        internal static string Text035()
        {
            return Manager.GetString(Assets.ResourceKeys.iW(), resourceCulture);
        }

        internal static string Text036()
        {
            return Manager.GetString(Assets.ResourceKeys.iw(), resourceCulture);
        }

        internal static string Text037()
        {
            return Manager.GetString(Assets.ResourceKeys.iX(), resourceCulture);
        }

        internal static string Text038()
        {
            return Manager.GetString(Assets.ResourceKeys.ix(), resourceCulture);
        }

        internal static string Text039()
        {
            return Manager.GetString(Assets.ResourceKeys.iY(), resourceCulture);
        }

        internal static string Text040()
        {
            return Manager.GetString(Assets.ResourceKeys.iy(), resourceCulture);
        }

        internal static string Text041()
        {
            return Manager.GetString(Assets.ResourceKeys.iZ(), resourceCulture);
        }

        internal static string Text042()
        {
            return Manager.GetString(Assets.ResourceKeys.iz(), resourceCulture);
        }

        internal static string Text043()
        {
            return Manager.GetString(Assets.ResourceKeys.JA(), resourceCulture);
        }

        internal static string Text044()
        {
            return Manager.GetString(Assets.ResourceKeys.Ja(), resourceCulture);
        }

        internal static string Text045()
        {
            return Manager.GetString(Assets.ResourceKeys.JB(), resourceCulture);
        }

        internal static string Text046()
        {
            return Manager.GetString(Assets.ResourceKeys.Jb(), resourceCulture);
        }

        internal static string Text047()
        {
            return Manager.GetString(Assets.ResourceKeys.JC(), resourceCulture);
        }

        internal static string Text048()
        {
            return Manager.GetString(Assets.ResourceKeys.Jc(), resourceCulture);
        }

        internal static string Text049()
        {
            return Manager.GetString(Assets.ResourceKeys.JD(), resourceCulture);
        }

        internal static string Text050()
        {
            return Manager.GetString(Assets.ResourceKeys.Jd(), resourceCulture);
        }

        internal static string Text051()
        {
            return Manager.GetString(Assets.ResourceKeys.JE(), resourceCulture);
        }

        internal static string Text052()
        {
            return Manager.GetString(Assets.ResourceKeys.Je(), resourceCulture);
        }

        internal static string Text053()
        {
            return Manager.GetString(Assets.ResourceKeys.JF(), resourceCulture);
        }

        internal static string Text054()
        {
            return Manager.GetString(Assets.ResourceKeys.Jf(), resourceCulture);
        }

        internal static string Text055()
        {
            return Manager.GetString(Assets.ResourceKeys.JG(), resourceCulture);
        }

        internal static string Text056()
        {
            return Manager.GetString(Assets.ResourceKeys.Jg(), resourceCulture);
        }

        internal static string Text057()
        {
            return Manager.GetString(Assets.ResourceKeys.JH(), resourceCulture);
        }

        internal static string Text058()
        {
            return Manager.GetString(Assets.ResourceKeys.Jh(), resourceCulture);
        }

        internal static string Text059()
        {
            return Manager.GetString(Assets.ResourceKeys.JI(), resourceCulture);
        }

        internal static string Text060()
        {
            return Manager.GetString(Assets.ResourceKeys.Ji(), resourceCulture);
        }

        internal static string Text061()
        {
            return Manager.GetString(Assets.ResourceKeys.JJ(), resourceCulture);
        }

        internal static string Text062()
        {
            return Manager.GetString(Assets.ResourceKeys.Jj(), resourceCulture);
        }

        internal static string Text063()
        {
            return Manager.GetString(Assets.ResourceKeys.JK(), resourceCulture);
        }

        internal static string Text064()
        {
            return Manager.GetString(Assets.ResourceKeys.Jk(), resourceCulture);
        }

        internal static string Text065()
        {
            return Manager.GetString(Assets.ResourceKeys.JL(), resourceCulture);
        }

        internal static string Text066()
        {
            return Manager.GetString(Assets.ResourceKeys.Jl(), resourceCulture);
        }

        internal static string Text067()
        {
            return Manager.GetString(Assets.ResourceKeys.JM(), resourceCulture);
        }

        internal static string Text068()
        {
            return Manager.GetString(Assets.ResourceKeys.Jm(), resourceCulture);
        }

        internal static string Text069()
        {
            return Manager.GetString(Assets.ResourceKeys.JN(), resourceCulture);
        }

        internal static string Text070()
        {
            return Manager.GetString(Assets.ResourceKeys.Jn(), resourceCulture);
        }

        internal static string Text071()
        {
            return Manager.GetString(Assets.ResourceKeys.JO(), resourceCulture);
        }

        internal static string Text072()
        {
            return Manager.GetString(Assets.ResourceKeys.Jo(), resourceCulture);
        }

        internal static string Text073()
        {
            return Manager.GetString(Assets.ResourceKeys.JP(), resourceCulture);
        }

        internal static string Text074()
        {
            return Manager.GetString(Assets.ResourceKeys.Jp(), resourceCulture);
        }

        internal static string Text075()
        {
            return Manager.GetString(Assets.ResourceKeys.JQ(), resourceCulture);
        }

        internal static string Text076()
        {
            return Manager.GetString(Assets.ResourceKeys.Jq(), resourceCulture);
        }

        internal static string Text077()
        {
            return Manager.GetString(Assets.ResourceKeys.JR(), resourceCulture);
        }

        internal static string Text078()
        {
            return Manager.GetString(Assets.ResourceKeys.Jr(), resourceCulture);
        }

        internal static string Text079()
        {
            return Manager.GetString(Assets.ResourceKeys.JS(), resourceCulture);
        }

        internal static string Text080()
        {
            return Manager.GetString(Assets.ResourceKeys.Js(), resourceCulture);
        }

        internal static string Text081()
        {
            return Manager.GetString(Assets.ResourceKeys.JT(), resourceCulture);
        }

        internal static string Text082()
        {
            return Manager.GetString(Assets.ResourceKeys.Jt(), resourceCulture);
        }

        internal static string Text083()
        {
            return Manager.GetString(Assets.ResourceKeys.JU(), resourceCulture);
        }

        internal static string Text084()
        {
            return Manager.GetString(Assets.ResourceKeys.V(), resourceCulture);
        }

        internal static string Text085()
        {
            return Manager.GetString(Assets.ResourceKeys.Ju(), resourceCulture);
        }

        internal static string Text086()
        {
            return Manager.GetString(Assets.ResourceKeys.JV(), resourceCulture);
        }

        internal static string Text087()
        {
            return Manager.GetString(Assets.ResourceKeys.Jv(), resourceCulture);
        }

        internal static string Text088()
        {
            return Manager.GetString(Assets.ResourceKeys.JW(), resourceCulture);
        }

        internal static string Text089()
        {
            return Manager.GetString(Assets.ResourceKeys.Jw(), resourceCulture);
        }

        internal static string Text090()
        {
            return Manager.GetString(Assets.ResourceKeys.JX(), resourceCulture);
        }

        internal static string Text091()
        {
            return Manager.GetString(Assets.ResourceKeys.Jx(), resourceCulture);
        }

        internal static string Text092()
        {
            return Manager.GetString(Assets.ResourceKeys.Bh(), resourceCulture);
        }

        internal static string Text093()
        {
            return Manager.GetString(Assets.ResourceKeys.JY(), resourceCulture);
        }

        internal static string Text094()
        {
            return Manager.GetString(Assets.ResourceKeys.Jy(), resourceCulture);
        }

        internal static string Text095()
        {
            return Manager.GetString(Assets.ResourceKeys.JZ(), resourceCulture);
        }

        internal static string Text096()
        {
            return Manager.GetString(Assets.ResourceKeys.Jz(), resourceCulture);
        }

        internal static string Text097()
        {
            return Manager.GetString(Assets.ResourceKeys.jA(), resourceCulture);
        }

        internal static string Text098()
        {
            return Manager.GetString(Assets.ResourceKeys.ja(), resourceCulture);
        }

        internal static string Text099()
        {
            return Manager.GetString(Assets.ResourceKeys.jB(), resourceCulture);
        }

        internal static string Text100()
        {
            return Manager.GetString(Assets.ResourceKeys.jb(), resourceCulture);
        }

        internal static string Text101()
        {
            return Manager.GetString(Assets.ResourceKeys.jC(), resourceCulture);
        }

        internal static string Text102()
        {
            return Manager.GetString(Assets.ResourceKeys.jc(), resourceCulture);
        }

        internal static string Text103()
        {
            return Manager.GetString(Assets.ResourceKeys.jD(), resourceCulture);
        }

        internal static string Text104()
        {
            return Manager.GetString(Assets.ResourceKeys.jd(), resourceCulture);
        }

        internal static string Text105()
        {
            return Manager.GetString(Assets.ResourceKeys.jE(), resourceCulture);
        }

        internal static string Text106()
        {
            return Manager.GetString(Assets.ResourceKeys.je(), resourceCulture);
        }

        internal static string Text107()
        {
            return Manager.GetString(Assets.ResourceKeys.jF(), resourceCulture);
        }

        internal static string Text108()
        {
            return Manager.GetString(Assets.ResourceKeys.jf(), resourceCulture);
        }

        internal static string Text109()
        {
            return Manager.GetString(Assets.ResourceKeys.jG(), resourceCulture);
        }

        internal static string Text110()
        {
            return Manager.GetString(Assets.ResourceKeys.jg(), resourceCulture);
        }

        internal static string Text111()
        {
            return Manager.GetString(Assets.ResourceKeys.jH(), resourceCulture);
        }

        internal static string Text112()
        {
            return Manager.GetString(Assets.ResourceKeys.jh(), resourceCulture);
        }

        internal static string Text113()
        {
            return Manager.GetString(Assets.ResourceKeys.jI(), resourceCulture);
        }

        internal static string Text114()
        {
            return Manager.GetString(Assets.ResourceKeys.ji(), resourceCulture);
        }

        internal static string Text115()
        {
            return Manager.GetString(Assets.ResourceKeys.jJ(), resourceCulture);
        }

        internal static string Text116()
        {
            return Manager.GetString(Assets.ResourceKeys.v(), resourceCulture);
        }

        internal static string Text117()
        {
            return Manager.GetString(Assets.ResourceKeys.Iy(), resourceCulture);
        }

        internal static string Text118()
        {
            return Manager.GetString(Assets.ResourceKeys.jj(), resourceCulture);
        }

        internal static string Text119()
        {
            return Manager.GetString(Assets.ResourceKeys.jK(), resourceCulture);
        }

        internal static string Text120()
        {
            return Manager.GetString(Assets.ResourceKeys.jk(), resourceCulture);
        }

        internal static string Text121()
        {
            return Manager.GetString(Assets.ResourceKeys.jL(), resourceCulture);
        }

        internal static string Text122()
        {
            return Manager.GetString(Assets.ResourceKeys.jl(), resourceCulture);
        }

        internal static string Text123()
        {
            return Manager.GetString(Assets.ResourceKeys.jM(), resourceCulture);
        }

        internal static string Text124()
        {
            return Manager.GetString(Assets.ResourceKeys.jm(), resourceCulture);
        }

        internal static string Text125()
        {
            return Manager.GetString(Assets.ResourceKeys.jN(), resourceCulture);
        }

        internal static string Text126()
        {
            return Manager.GetString(Assets.ResourceKeys.jn(), resourceCulture);
        }

        internal static string Text127()
        {
            return Manager.GetString(Assets.ResourceKeys.jO(), resourceCulture);
        }

        internal static string Text128()
        {
            return Manager.GetString(Assets.ResourceKeys.jo(), resourceCulture);
        }

        internal static string Text129()
        {
            return Manager.GetString(Assets.ResourceKeys.jP(), resourceCulture);
        }

        internal static string Text130()
        {
            return Manager.GetString(Assets.ResourceKeys.jp(), resourceCulture);
        }

        internal static string Text131()
        {
            return Manager.GetString(Assets.ResourceKeys.jQ(), resourceCulture);
        }

        internal static string Text132()
        {
            return Manager.GetString(Assets.ResourceKeys.jq(), resourceCulture);
        }

        internal static string Text133()
        {
            return Manager.GetString(Assets.ResourceKeys.jR(), resourceCulture);
        }

        internal static string Text134()
        {
            return Manager.GetString(Assets.ResourceKeys.jr(), resourceCulture);
        }

        internal static string Text135()
        {
            return Manager.GetString(Assets.ResourceKeys.jS(), resourceCulture);
        }

        internal static string Text136()
        {
            return Manager.GetString(Assets.ResourceKeys.js(), resourceCulture);
        }

        internal static string Text137()
        {
            return Manager.GetString(Assets.ResourceKeys.jT(), resourceCulture);
        }

        internal static string Text138()
        {
            return Manager.GetString(Assets.ResourceKeys.jt(), resourceCulture);
        }

        internal static string Text139()
        {
            return Manager.GetString(Assets.ResourceKeys.jU(), resourceCulture);
        }

        internal static string Text140()
        {
            return Manager.GetString(Assets.ResourceKeys.ju(), resourceCulture);
        }

        internal static string Text141()
        {
            return Manager.GetString(Assets.ResourceKeys.jV(), resourceCulture);
        }

        internal static string Text142()
        {
            return Manager.GetString(Assets.ResourceKeys.jv(), resourceCulture);
        }

        internal static string Text143()
        {
            return Manager.GetString(Assets.ResourceKeys.jW(), resourceCulture);
        }

        internal static string Text144()
        {
            return Manager.GetString(Assets.ResourceKeys.jw(), resourceCulture);
        }

        internal static string Text145()
        {
            return Manager.GetString(Assets.ResourceKeys.jX(), resourceCulture);
        }

        internal static string Text146()
        {
            return Manager.GetString(Assets.ResourceKeys.jx(), resourceCulture);
        }

        internal static string Text147()
        {
            return Manager.GetString(Assets.ResourceKeys.jY(), resourceCulture);
        }

        internal static string Text148()
        {
            return Manager.GetString(Assets.ResourceKeys.jy(), resourceCulture);
        }
    }
}
