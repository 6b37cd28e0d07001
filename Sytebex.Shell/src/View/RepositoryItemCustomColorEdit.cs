// RepositoryItemCustomColorEdit: the colour cell editor of SettingsView's palette grids, written from its use there (a colour edit whose system and web colour tabs the designer turns off).
using DevExpress.XtraEditors.Repository;

namespace Normevex.Utilities
{
    public class RepositoryItemCustomColorEdit : RepositoryItemColorEdit
    {
    }
}
