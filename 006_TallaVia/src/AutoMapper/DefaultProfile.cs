/*
 * Defines AutoMapper mappings that turn stored deploy jobs, history entries and package snapshots
 * into the view models the deploy API returns. History event text is localized as it is mapped, by
 * a resolver that holds a History service.
 */
using System;
using AutoMapper;
using TallaVia.Services;
using TallaVia.ViewModels;
using Models = TallaVia.Models;

namespace TallaVia.AutoMapper
{
    public class DefaultProfile : Profile
    {
        public DefaultProfile()
        {
            CreateMap<Models.DeployJob, JobToDisplay>()
                .ForMember(m => m.JobId, conf => conf.MapFrom(m => m.DeployJobId))
                .ForMember(m => m.SoftwarePackage, conf => conf.MapFrom(m => m.Snapshot));

            CreateMap<Models.HistoryEntry, HistoryEntryToDisplay>()
                .ForMember(m => m.JobId, conf => conf.MapFrom(m => m.DeployJobId))
                .ForMember(m => m.SoftwareVersion, conf => conf.MapFrom(m => m.Snapshot.SoftwareVersion))
                .ForMember(m => m.Event, conf => conf.MapFrom<LocalizerResolver>());
                

            // ReverseMap makes this snapshot map work in both directions.
            CreateMap<SoftwarePackageToDisplay, Models.SoftwarePackageSnapshot>().ReverseMap();
        }
    }

    public class LocalizerResolver : IValueResolver<Models.HistoryEntry, HistoryEntryToDisplay, string>
    {
        private readonly History _history;

        public LocalizerResolver(History history)
        {
            _history = history ?? throw new ArgumentNullException(nameof(history));
        }

        public string Resolve(Models.HistoryEntry source, HistoryEntryToDisplay destination,
            string destMember, ResolutionContext context)
        {
            // Only the source Event is used; the destination and the context are ignored.
            return _history.ApplyLocalization(source.Event);
        }
    }
}
