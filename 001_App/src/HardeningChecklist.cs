/*
 * Builds the fixed list of hardening checks, one HardeningCheck per CheckId from Check01 to
 * Check51, each with a localized description and a severity. Callers get the list from Checks()
 * and index into it by position, so the order of the Add calls in PopulateChecks fixes which check
 * each index returns. The list stays empty until PopulateChecks runs.
 */
using System.Collections.Generic;

namespace App
{
    public class HardeningChecklist
    {
        /// <summary>
        /// Created empty in the constructor and filled only by PopulateChecks; Checks() returns
        /// this same list, so callers can change it.
        /// </summary>
        private readonly List<HardeningCheck> checks;
        public List<HardeningCheck> Checks()
        {
            return checks;
        }
        public HardeningChecklist()
        {
            checks = new List<HardeningCheck>();
        }
        /// <summary>
        /// Appends 51 checks in CheckId order, so list index i holds Check(i+1); for example, index
        /// 49 is Check50, a Critical check. Nothing clears the list first, so a second call appends
        /// all 51 again and breaks that index mapping. The split is 29 Informational, 14 Warning
        /// and 8 Critical.
        /// </summary>
        public void PopulateChecks()
        {
            // Description text comes from Strings methods whose numbers do not follow the check
            // order, so renumbering a check does not change its text.
            Checks().Add(new HardeningCheck(CheckId.Check01, Strings.Text037(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check02, Strings.Text079(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check03, Strings.Text045(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check04, Strings.Text046(), HardeningCheck.SeverityLevel.Informational));
            // The first Critical entry. Severities are set per entry here, not derived from the
            // CheckId.
            Checks().Add(new HardeningCheck(CheckId.Check05, Strings.Text048(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check06, Strings.Text050(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check07, Strings.Text049(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check08, Strings.Text053(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check09, Strings.Text058(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check10, Strings.Text052(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check11, Strings.Text057(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check12, Strings.Text056(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check13, Strings.Text054(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check14, Strings.Text043(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check15, Strings.Text062(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check16, Strings.Text063(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check17, Strings.Text061(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check18, Strings.Text060(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check19, Strings.Text059(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check20, Strings.Text069(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check21, Strings.Text055(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check22, Strings.Text064(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check23, Strings.Text044(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check24, Strings.Text082(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check25, Strings.Text075(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check26, Strings.Text065(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check27, Strings.Text076(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check28, Strings.Text077(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check29, Strings.Text038(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check30, Strings.Text039(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check31, Strings.Text068(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check32, Strings.Text067(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check33, Strings.Text098(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check34, Strings.Text097(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check35, Strings.Text095(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check36, Strings.Text096(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check37, Strings.Text078(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check38, Strings.Text073(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check39, Strings.Text070(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check40, Strings.Text072(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check41, Strings.Text074(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check42, Strings.Text042(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check43, Strings.Text119(), HardeningCheck.SeverityLevel.Warning));
            Checks().Add(new HardeningCheck(CheckId.Check44, Strings.Text066(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check45, Strings.Text071(), HardeningCheck.SeverityLevel.Informational));
            Checks().Add(new HardeningCheck(CheckId.Check46, Strings.Text040(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check47, Strings.Text051(), HardeningCheck.SeverityLevel.Warning));
            // Check48, Check49 and Check50 at indexes 47 to 49 are all Critical, so code that
            // reads index 49 gets a Critical check.
            Checks().Add(new HardeningCheck(CheckId.Check48, Strings.Text080(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check49, Strings.Text081(), HardeningCheck.SeverityLevel.Critical));
            Checks().Add(new HardeningCheck(CheckId.Check50, Strings.Text047(), HardeningCheck.SeverityLevel.Critical));
            // The last Add. Appending a new check here keeps every existing index pointing at the
            // same check.
            Checks().Add(new HardeningCheck(CheckId.Check51, Strings.Text041(), HardeningCheck.SeverityLevel.Warning));
        }
        /// <summary>
        /// Members are numbered from 0, so CheckId's underlying value equals the list index for
        /// Check01 to Check51.
        /// </summary>
        public enum CheckId
        {
            Check01,
            Check02,
            Check03,
            Check04,
            Check05,
            Check06,
            Check07,
            Check08,
            Check09,
            Check10,
            Check11,
            Check12,
            Check13,
            Check14,
            Check15,
            Check16,
            Check17,
            Check18,
            Check19,
            Check20,
            Check21,
            Check22,
            Check23,
            Check24,
            Check25,
            Check26,
            Check27,
            Check28,
            Check29,
            Check30,
            Check31,
            Check32,
            Check33,
            Check34,
            Check35,
            Check36,
            Check37,
            Check38,
            Check39,
            Check40,
            Check41,
            Check42,
            Check43,
            Check44,
            Check45,
            Check46,
            Check47,
            Check48,
            Check49,
            Check50,
            Check51,
            /// <summary>
            /// Never added to the list. It is the default id of a HardeningCheck built with no
            /// arguments.
            /// </summary>
            Check52
        }
    }
}
