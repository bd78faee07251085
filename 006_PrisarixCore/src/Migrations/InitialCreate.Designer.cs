using Prisarix.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Prisarix.Core.Migrations
{
    [DbContext(typeof(PrisarixEntities))]
    [Migration("20230518040822_InitialCreate")]
    partial class InitialCreate
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.16")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("Prisarix.Core.Basebase", b =>
                {
                    b.Property<int>("bb_l_id")
                        .HasColumnType("integer");

                    b.Property<int>("bb_r_id")
                        .HasColumnType("integer");

                    b.Property<int>("bb_type")
                        .HasColumnType("integer");

                    b.Property<int>("bb_order")
                        .HasColumnType("integer");

                    b.Property<int>("bb_level")
                        .HasColumnType("integer");

                    b.Property<int>("bb_flags")
                        .HasColumnType("integer");

                    b.HasKey("bb_l_id", "bb_r_id");

                    b.HasIndex("bb_r_id");

                    b.ToTable("basebase", (string)null);
                });

            modelBuilder.Entity("Prisarix.Core.Basebase", b =>
                {
                    b.HasOne("Prisarix.Core.Base", "bb_l")
                        .WithMany()
                        .HasForeignKey("bb_l_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Prisarix.Core.Base", "bb_r")
                        .WithMany()
                        .HasForeignKey("bb_r_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("bb_l");

                    b.Navigation("bb_r");
                });

            modelBuilder.Entity("Prisarix.Core.Base", b =>
                {
                    b.Navigation("Lbasebase");

                    b.Navigation("Rbasebase");
                });
#pragma warning restore 612, 618
        }
    }
}
