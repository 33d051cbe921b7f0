// Written for the build: phy_zenvano_025 keeps its lesson step in a BuZhou (步骤, step), which no
// file held; the steps are the ones it names, One to Eight.
public enum BuZhou
{
    One,
    Two,
    Three,
    Four,
    Five,
    Six,
    Seven,
    Eight,
}
