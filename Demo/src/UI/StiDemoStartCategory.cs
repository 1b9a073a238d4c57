/*
 * Two start categories for the demo: reports and dashboards.
 */
namespace Demo.UI;

public enum StiDemoStartCategory
{
    Reports,
    Dashboards
}
