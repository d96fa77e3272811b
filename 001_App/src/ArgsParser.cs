/*
 * Parses console arguments and, when they request the clean function, deletes the application data
 * directory. The delete happens at once when the forced flag is given, or otherwise after a typed
 * confirmation. The constructor does all the work: it resets the function type to unknown, creates
 * the logger used by ProcessCleanFunction, and calls ParseArgs. ParseArgs runs Parse to set the
 * function type and forced flag before acting on them. Prompts, messages and the final pause
 * appear only when at least one argument is passed.
 */
using System;
using System.IO;

namespace App
{
    public class ArgsParser
    {
        /// <summary>
        /// The function chosen by Parse. It starts as ArgsFunctionUnknown, and Parse only ever sets
        /// it to Clean.
        /// </summary>
        AppConstants.ArgsFunctionType _eNextFunction;

        /// <summary>
        /// Set by the forced argument; when true, the clean runs without a confirmation prompt.
        /// </summary>
        bool _bUnattended;

        private ActivityLogger _oLogger;

        #region Public Methods

        public AppConstants.ArgsFunctionType GetFunctionType()
        {
            return _eNextFunction;
        }
        public void SetFunctionType(AppConstants.ArgsFunctionType x)
        {
            _eNextFunction = x;
        }
        public bool IsForced()
        {
            return _bUnattended;
        }
        public void SetForced(bool x)
        {
            _bUnattended = x;
        }

        public ArgsParser(string[] args)
        {
            SetFunctionType(AppConstants.ArgsFunctionType.ArgsFunctionUnknown);
            _oLogger = new ActivityLogger();
            ParseArgs(args);
        }

        ///   <summary>
        ///   Validate command line argument
        ///   </summary>
        ///   <param name="args"></param>
        /// <returns>ArgsParseError Message</returns>
        public AppConstants.ArgsParseError Parse(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Each argument is lowercased with the current culture before an exact comparison
                // with the resource values.
                String compareString = args[i].ToLower(System.Globalization.CultureInfo.CurrentCulture);
                if (compareString == Assets.ResourceKeys.o())
                {
                    SetFunctionType(AppConstants.ArgsFunctionType.Clean);
                }
                else if (compareString == Assets.ResourceKeys.P())
                {
                    SetForced(true);
                }
                else
                {
                    // Parsing stops at the first unrecognised argument, but flags already seen
                    // stay set. For example, the clean argument followed by an unknown one still
                    // leaves the function type at Clean, and ParseArgs then goes on to the clean
                    // prompt.
                    return AppConstants.ArgsParseError.ParseErrorUnknownArgument;
                }
            }

            // Only Clean counts as a complete request, so the forced flag on its own returns
            // ParseFunctionArgsIncomplete.
            if (!HasRequiredFunction())
            {
                return AppConstants.ArgsParseError.ParseFunctionArgsIncomplete;
            }

            return AppConstants.ArgsParseError.ParseErrorNone;
        }

        bool HasRequiredFunction()
        {
            if (GetFunctionType() == AppConstants.ArgsFunctionType.Clean)
            {
                return true;
            }
            return false;

        }

        private AppConstants.ArgsParseError _eLastArgsParseError;

        private void ParseArgs(string[] args)
        {
            if (args.Length > 0)
            {
                AppConstants.ArgsParseError eParseErr = _eLastArgsParseError = Parse(args);
                if (eParseErr != AppConstants.ArgsParseError.ParseErrorNone)
                {
                    if (eParseErr == AppConstants.ArgsParseError.ParseErrorUnknownArgument)
                    {
                        Console.WriteLine(Assets.ResourceKeys.p());
                    }
                }
                // Printed for every parse error, in addition to the unknown-argument message
                // above.
                if (_eLastArgsParseError != AppConstants.ArgsParseError.ParseErrorNone)
                {
                    Console.WriteLine(Assets.ResourceKeys.Q());
                }

                if (GetFunctionType() == AppConstants.ArgsFunctionType.Clean)
                {
                    if (IsForced())
                    {
                        ProcessCleanFunction();
                        return;
                    }
                    // Allows up to three answers. A yes answer cleans and a no answer stops.
                    // Anything else, including null at end of input, prints a retry message, and
                    // after three such answers nothing is deleted.
                    for (int i = 0; i < 3; i++)
                    {
                        Console.WriteLine(Assets.ResourceKeys.q());
                        string strReadLine = Console.ReadLine();
                        if (strReadLine != null && strReadLine.Equals(Assets.ResourceKeys.R(), StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessCleanFunction();
                            break;
                        }
                        else if (strReadLine != null && strReadLine.Equals(Assets.ResourceKeys.r(), StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                        else
                        {
                            Console.WriteLine(Assets.ResourceKeys.S());
                        }
                    }
                }
                // Reached on every path except the forced clean, which returns early; only that
                // path skips the final pause.
                Console.WriteLine(Assets.ResourceKeys.s());
                Console.ReadLine();
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Delete the application data directory
        /// </summary>
        void ProcessCleanFunction()
        {
            try
            {
                // Deletes recursively. The log entry and the success message follow only if the
                // delete succeeds. A missing directory and denied access each get their own
                // message, any other exception gets a generic one, and nothing propagates to the
                // caller.
                Directory.Delete(AppConstants.AppDataDirectory, true);
                _oLogger.Log(_oLogger.GetEntries().Checks()[42]);
                Console.WriteLine(Assets.ResourceKeys.T());

            }
            catch (DirectoryNotFoundException)
            {
                Console.WriteLine(Assets.ResourceKeys.t());
            }
            catch (UnauthorizedAccessException)
            {
                Console.WriteLine(Assets.ResourceKeys.U());
            }
            catch (Exception)
            {
                Console.WriteLine(Assets.ResourceKeys.u());
            }
        }
        #endregion Private Methods
    }
}
