/*
 * Runs the program's entry point in the same process and checks its exit code. For "license", a
 * WinForms timer closes each open form every 200 ms and records its title, so the modal message
 * box returns. The test then expects exactly one "Registration Wizard" window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SetITHitWebDAVServerLicense.Tests
{
    public class ProgramTests
    {
        private static int Run(params string[] args)
        {
            // The boxed result of Invoke is cast to int, so the entry point must return an int.
            return (int)Assembly.Load("SetITHitWebDAVServerLicense").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void LicenseShowsTheWizardAndExitsZero()
        {
            var titles = new List<string>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The forms are copied with ToList because closing one changes
                    // Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        titles.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                Assert.Equal(0, Run("license"));
            }
            Assert.Equal(new[] { "Registration Wizard" }, titles);
        }

        [Fact]
        public void NoArgumentOrAnUnrecognisedOneExitsOne()
        {
            Assert.Equal(1, Run());
            // A misspelt command counts as unrecognised.
            Assert.Equal(1, Run("lisence"));
        }
    }
}
