// Stand-in for SQLite4Unity3d, which is the sqlite-net library under its own namespace. This build
// uses sqlite-net itself (NuGet package sqlite-net-pcl, imported by <Using Include="SQLite" /> in
// the project file); this file only declares the namespace that src/ names.
namespace SQLite4Unity3d { }
