/*
 * Loads and saves a Parameter, whose only filled part is a ProjectEntity, as XML through
 * GenericXmlSerializer. The working file sits under the local user app-data folder, named by the
 * "ProjectEntity" app setting. A separate file from the "InitialProject" setting is only read, as
 * a starting template.
 */
using System.IO;
using VALRIVIA.Framework.Util;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    public class ParameterManager
    {
        private readonly string _path;
        private readonly string _initialPath;

        public ParameterManager()
        {
            _path = Path.Combine(AppUtility.GetLocalUsersAppDataPath(), AppUtils.GetAppSetting("ProjectEntity"));
            _initialPath = FileUtility.GetAppSettingPath("InitialProject");
        }

        public Parameter Read()
        {
            return new Parameter
            {
                ProjectEntity = ReadProjectEntity()
            };
        }

        public void Write(Parameter parameter)
        {
            WriteProjectEntity(parameter.ProjectEntity);
        }

        public ProjectEntity ReadInitialProjectEntity()
        {
            // A null result from reading the initial file becomes a new ProjectEntity; Read has no
            // such fallback for the working file.
            return ReadProjectEntity(_initialPath) ?? new ProjectEntity();
        }

        private ProjectEntity ReadProjectEntity()
        {
            return ReadProjectEntity(_path);
        }

        private ProjectEntity ReadProjectEntity(string target)
        {
            var serializer = new GenericXmlSerializer<ProjectEntity>();
            return serializer.ReadObject(target);
        }

        private void WriteProjectEntity(ProjectEntity entity)
        {
            // The working file's folder is created before writing, so the first save can succeed
            // when that folder does not exist yet.
            FileUtility.TryCreateDirectory(Path.GetDirectoryName(_path));

            var serializer = new GenericXmlSerializer<ProjectEntity>();
            serializer.WriteObject(_path, entity);
        }
    }
}
