/*
 * Implements administrative deletion for the licensing layer. Delete routes an option to one of
 * four private routines and, when that routine reports success, asks the settings to return
 * licenses that are no longer valid. Short-code and trial deletion look up their registered source
 * and pass a zero pointer when none exists, with native calls run through the context's error
 * dispatcher. The public short-code template and server-instance methods fall back to a temporary
 * source that is disposed after use, and both end by returning invalid licenses.
 */
using System;
using App.Licensing.Core;
using LicenseSources;

namespace App.Licensing {
    internal sealed class LicenseAdministration : VelriVia.IAdministration {
        private readonly IProductContext context;

        private LicenseAdministration() {
        }

        public LicenseAdministration(IProductContext context) {
            this.context = context;
        }

        /// <summary>
        /// An option outside the four handled cases leaves result false, so nothing is deleted and
        /// no licenses are returned.
        /// </summary>
        public bool Delete(VelriVia.DeleteOption option) {
            var result = false;

            switch (option) {
                case VelriVia.DeleteOption.TrustedStorage:
                    result = DeleteTrustedStorage();
                    break;
                case VelriVia.DeleteOption.Trials:
                    result = DeleteTrials();
                    break;
                case VelriVia.DeleteOption.PrivateData:
                    result = DeletePrivateData();
                    break;
                case VelriVia.DeleteOption.ShortCode:
                    result = DeleteShortCodes();
                    break;
            }

            if (result) {
                context.GetSettings().ReturnInvalidLicenses();
            }

            return result;
        }

        private bool DeleteShortCodes() {
            var source = context.GetLicenseSources().FindSource(VelriVia.LicenseSourceOption.ShortCode);
            // This call passes null as Invoke's second argument, where the trial and private-data
            // paths pass this.
            return Dispatcher.Invoke(
                new ErrorDispatcher.BoolCall(() =>
                    context.GetCache().DeleteShortCode(
                        context.GetHostContext().GetHandle(),
                        source is not null
                            ? source.GetHandle()
                            : IntPtr.Zero,
                        context.GetState().GetErrorReport())),
                null);
        }

        private bool DeleteTrustedStorage() {
            context.GetHostContext().ProcessTrustedStorage();
            return true; //In-place deletion does not have a failure condition...
        }

        private bool DeleteTrials() {
            var source = context.GetLicenseSources().FindSource(VelriVia.LicenseSourceOption.Trials);
            return Dispatcher.Invoke(
                new ErrorDispatcher.BoolCall(() =>
                    context.GetCache().DeleteTrials(context.GetHostContext().GetHandle(), source is not null ? source.GetHandle() : IntPtr.Zero, Dispatcher.GetErrorReport())),
                this
            );
        }

        private bool DeletePrivateData() => Dispatcher.Invoke(
            new ErrorDispatcher.BoolCall(DeletePrivateDataCore),
            this
        );

        public void DeleteShortCode(int templateId) {
            var source = context.GetLicenseSources().FindSource(VelriVia.LicenseSourceOption.ShortCode);

            // A temporary short-code source is created only when none is registered, and it is
            // disposed as soon as the template is deleted.
            if (source is null) {
                using var shortcode = new ShortCodeLicenseSource(context);
                context.GetHostContext().DeleteShortCodeTemplate(shortcode, templateId);
            } else {
                context.GetHostContext().DeleteShortCodeTemplate(source, templateId);
            }

            context.GetSettings().ReturnInvalidLicenses();
        }

        /// <summary>
        /// Invalid is rejected before any lookup. For any other instance, the registered trusted
        /// storage goes to StoreRecord, or a temporary one is built for that instance and disposed
        /// afterwards.
        /// </summary>
        public void DeleteTrustedStorageServerInstance(
            VelriVia.LicenseServerInstance serverInstance) {
            if (serverInstance == VelriVia.LicenseServerInstance.Invalid) {
                throw new VelriVia.InvalidParameterException(
                    string.Format(
                        Localizer.Localize("Invalid server instance provided to {0}"),
                        nameof(DeleteTrustedStorageServerInstance)));
            }

            // The direct cast throws if the registered source is not a ServerLicenseSource. A null
            // lookup passes through the cast and takes the temporary-source branch.
            var trustedStorage = (ServerLicenseSource)context.GetLicenseSources().FindSourceByInstance(VelriVia.LicenseSourceOption.TrustedStorage, serverInstance);
            if (trustedStorage is null) {
                using var newTrustedStorage = new ServerLicenseSource(context, serverInstance);
                context.GetHostContext().StoreRecord(newTrustedStorage);
            } else {
                context.GetHostContext().StoreRecord(trustedStorage);
            }

            context.GetSettings().ReturnInvalidLicenses();
        }

        private ErrorDispatcher Dispatcher => context.GetState();

        private bool DeletePrivateDataCore() =>
            context.GetCache().DeletePrivateData(context.GetHostContext().GetHandle(), Dispatcher.GetErrorReport());
    }
}
