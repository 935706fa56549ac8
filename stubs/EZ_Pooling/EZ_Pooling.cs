// Stand-in for the EZ_Pooling package: only its namespace, for the scripts' using lines; nothing in it is called.
namespace EZ_Pooling { }
