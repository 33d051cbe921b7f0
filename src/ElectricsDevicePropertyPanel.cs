/*
 * Holds a device panel's title with lists of property and operation items; properties are added or
 * removed in batches.
 */
using System.Collections.Generic;
using System.Linq;

public class ElectricsDevicePropertyPanel
{
    public string Title { get; set; }
	
	public List<ElecPropertyItem> PropertyItems { get; private set; }
	
	public List<ElecOperationItem> OperationItems { get; private set; }

    public ElectricsDevicePropertyPanel()
    {
        PropertyItems = new List<ElecPropertyItem>();
        OperationItems = new List<ElecOperationItem>();
    }

    public void AddPropertyItems(params ElecPropertyItem[] items)
    {
        if (items == null) return;
        items.ToList().ForEach(i => this.PropertyItems.Add(i));
    }

    public void RemovePropertyItems(params ElecPropertyItem[] items)
    {
        if (items == null) return;
        // Each given item removes only its first equal occurrence; absent items are ignored.
        items.ToList().ForEach(i => this.PropertyItems.Remove(i));
    }

}
