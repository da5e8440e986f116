/*
 * Checks that the process-wide application context keeps the user, terminal and token set on it,
 * and how it collects alerts and their messages. The constructor's Fw.Use call clears the alerts,
 * so every test starts with none. The minimal user, terminal and token classes exist only to
 * satisfy the framework interfaces.
 */
using ObviNix.Common.Context;
using ObviNix.Common.Resources;
using ObviNix.Common.Validations;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces;
using Xunit;

namespace ObviNix.Tests.Framework
{
    /// <summary>F5: the application context, its user, terminal and token, and the alerts.</summary>
    [Collection(FrameworkCollection.Name)]
    public class ContextTests
    {
        /// <summary>
        /// Runs before every test; the Assert.Single checks depend on the alerts it clears.
        /// </summary>
        public ContextTests() { Fw.Use(); }

        public class FwUser : EntityBase, IUser
        {
            public virtual string Name { get; set; }
            public virtual string FullName { get; set; }
            public virtual IProfile CurrentProfileAccesor { get; set; }
            public virtual bool ChangePassword { get; set; }
        }

        public class FwTerminal : EntityBase, ITerminal
        {
        }

        public class FwToken : IToken
        {
        }

        [Fact]
        public void Desktop_context_keeps_user_terminal_and_alerts()
        {
            // The core and generic containers hand out the same context, which is why the alert
            // collections compared below are the same object.
            IApplicationContextCore context = ApplicationContextCoreContainer.Instance;
            var user = new FwUser { Name = "ana" };
            var terminal = new FwTerminal { EntityID = 4 };
            context.User = user;
            context.Terminal = terminal;
            // No message is given, so the text comes from the resource key, while 3 is kept as the
            // ErrorCode.
            context.AddErrorValidation(null, 3, "LOGIN_USER_0001");

            Assert.Same(user, ApplicationContextCoreContainer.Instance.User);
            Assert.Same(terminal, ApplicationContextCoreContainer.Instance.Terminal);
            var token = new FwToken();
            ((ApplicationContextBase)context).Token = token;
            Assert.Same(token, ((ApplicationContextBase)ApplicationContextCoreContainer.Instance).Token);
            Assert.Same(context.Alerts, ApplicationContextContainerGeneric.Instance.Alerts);
            var alert = Assert.Single(context.Alerts);
            Assert.Equal("Usuario o Clave Incorrectos.", alert.Message);
            Assert.Equal(3, alert.ErrorCode);
            Assert.True(context.HasAlerts);
            context.ClearAlerts();
            Assert.False(context.HasAlerts);
        }

        /// <summary>
        /// Only an error sets HasErrors and only a warning sets HasWarnings; success and info set
        /// neither flag.
        /// </summary>
        [Theory]
        [InlineData("error", true, false)]
        [InlineData("warning", false, true)]
        [InlineData("success", false, false)]
        [InlineData("info", false, false)]
        public void Alert_kinds_set_the_style(string style, bool hasErrors, bool hasWarnings)
        {
            // Each Add*Validation call stores its kind as the alert's Style string.
            IApplicationContextGeneric context = ApplicationContextContainerGeneric.Instance;
            if (style == "error") context.AddErrorValidation("m");
            if (style == "warning") context.AddWarningValidation("m");
            if (style == "success") context.AddSuccessValidation("m");
            if (style == "info") context.AddInformationValidation("m");

            Assert.Equal(style, Assert.Single(context.Alerts).Style);
            Assert.Equal(hasErrors, context.Alerts.HasErrors);
            Assert.Equal(hasWarnings, context.Alerts.HasWarnings);
        }

        [Fact]
        public void Alert_messages_come_from_the_resources_only_when_none_is_given()
        {
            // A standalone collection, separate from the context's alerts.
            var alerts = new BusinessValidationCollection();
            alerts.AddValidation("own text", 0, "LOGIN_USER_0001");
            // An unknown key with no message leaves the message null, whereas an empty string
            // counts as no message and is replaced by the resource text.
            alerts.AddValidation(null, 0, "NO_SUCH_KEY");
            alerts.AddValidation("", 0, "LOGIN_USER_0004");

            Assert.Equal(new[] { "own text", null, "Password Expirada." }, alerts.ConvertAll(a => a.Message));
            Assert.Equal("Password Expirada.", CustomResourceManagerContainer.Instance.GetString("LOGIN_USER_0004"));
            // GetFormattedMessage fills the bracketed placeholders from the array, in order.
            Assert.Equal("Campo [Name] debe contener max. [10] digitos.",
                Resources.GetFormattedMessage("LongitudMaximaRestringida", new[] { "Name", "10" }));
        }
    }
}
