// Example: the crawler controls of BriraBex, which the rank tracker's own window does not show.
// The excluded pages and the password pages open through the dialogs that use them; the CSS
// exclusions and the JavaScript options open on a plain form. What is chosen is printed.
using System;
using System.Windows.Forms;
using BriraBex;
using ObneNex;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        SERPSpyProject project = new SERPSpyProject();
        project.RootURL = "http://www.example.com/";
        QuavitixVersion version = new QuavitixVersion();

        ExcludeURLDialog exclude = new ExcludeURLDialog(project, version, true);
        if (exclude.ShowDialog() == DialogResult.OK)
            project.ExcludedURLs = exclude.URLs;
        PasswordPageDialog passwords = new PasswordPageDialog(project, version);
        if (passwords.ShowDialog() == DialogResult.OK)
            project.Passwords = passwords.Passwords;

        Form form = new Form();
        form.Text = "CSS Exclusions and JavaScript";
        CSSExcludeControl css = new CSSExcludeControl();
        css.Dock = DockStyle.Fill;
        CrawlerJavaScriptOptions javaScript = new CrawlerJavaScriptOptions();
        javaScript.Dock = DockStyle.Bottom;
        javaScript.SetOptions(project);
        form.Controls.Add(css);
        form.Controls.Add(javaScript);
        form.ShowDialog();

        foreach (var path in project.ExcludedURLs)
            Console.WriteLine("Excluded: " + path);
        foreach (var site in project.Passwords)
            Console.WriteLine("Password page: " + site.URL);
        Console.WriteLine("CSS classes: " + string.Join(", ", css.ExcludedCSSClasses));
        Console.WriteLine("Process JavaScript: " + javaScript.ProcessJavaScript);
    }
}
