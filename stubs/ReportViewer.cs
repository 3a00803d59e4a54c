// Stand-in: the Microsoft.Reporting.WebForms (ReportViewer) assembly is served by no package registry,
// and nothing in it is called; this file only declares the namespace that the pages import.
namespace Microsoft.Reporting.WebForms
{
}
